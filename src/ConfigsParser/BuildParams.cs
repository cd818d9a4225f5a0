/*
 * BuildParamsInside holds the build settings as static fields. Each new BuildParams copies their
 * current values, so later changes to the statics do not reach objects already built.
 */
using System;
namespace ConfigsParser{
	public class BuildParams{
		public string bundle, innerID, platform;
		public string[] language;
		public string payment;
		public bool unlock, hasBanner;
		public string build_type;
		public bool _loaded;
		public BuildParams(){
			bundle = BuildParamsInside.bundle;
			innerID = BuildParamsInside.innerID;
			platform = BuildParamsInside.platform;
			// The language array is copied rather than shared, and a null or empty source gives an
			// empty array, never null.
			if(BuildParamsInside.language != null && BuildParamsInside.language.Length > 0){
				language = new string[BuildParamsInside.language.Length];
				BuildParamsInside.language.CopyTo(language, 0);
			}
			else {
				language = new string[0];
			}
			payment = BuildParamsInside.payment;
			unlock = BuildParamsInside.unlock;
			hasBanner = BuildParamsInside.hasBanner;
			build_type = BuildParamsInside.build_type;
			_loaded = BuildParamsInside._loaded;
		}
	}
	public class BuildParamsInside {
		public static string bundle, innerID, platform;
		public static string[] language;
		public static string payment;
		public static bool unlock, hasBanner;
		public static string build_type;
		public static bool _loaded;
	}
}
