// Stand-in for the ad service's events, not its code: it shows no ad; the host raises each event.
using System;

namespace AMMEvents {
	public static class AMEvents {
		public static class Ad {
			public static class Banner {
				public static event Action Click;
				public static void RaiseClick() { Click?.Invoke(); }
			}
			public static class Interstitial {
				public static event Action Impression;
				public static void RaiseImpression() { Impression?.Invoke(); }
			}
		}
	}
}
