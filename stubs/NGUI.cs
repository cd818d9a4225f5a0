// Stand-in for the NGUI kit's widgets, not NGUI's code: they hold the state that the scripts set and
// read, and draw nothing (see README).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public int width = 100, height = 100, depth;
	public Color color = Color.white;
}

public class UITexture : UIWidget {
	public Texture mainTexture;
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UI2DSprite : UIWidget {
	public Sprite sprite2D;
}

public class UILabel : UIWidget {
	public string text = "";
	public Font trueTypeFont;
}

/// <summary>A change of value calls the methods wired to it, as NGUI calls those set in the editor.</summary>
public class UIProgressBar : MonoBehaviour {
	public UIWidget backgroundWidget, foregroundWidget;
	public List<Action> onChange = new List<Action>();
	public float mValue = 1;
	public float value {
		get { return mValue; }
		set {
			if (mValue == value) return;
			mValue = value;
			foreach (Action call in onChange.ToArray()) call();
		}
	}
}

public class UISlider : UIProgressBar {}
