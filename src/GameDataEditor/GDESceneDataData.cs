/*
 * Holds one scene record under a key. Price, skin, light, texture names and shown text come from a
 * dictionary, and only isunlcok is saved, through GDEDataManager under the key, an underscore and
 * isunlcok. LoadFromDict reads every field and then calls LoadFromSavedData, so a saved isunlcok
 * replaces the dictionary's.
 */
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    [System.Serializable]
    public class GDESceneDataData : IGDEData
    {
        public GDESceneDataData()
        {
            _key = string.Empty;
        }
        public GDESceneDataData(string key)
        {
            _key = key;
        }
		bool _isunlcok;
		/// <summary>
		/// Plain fields, filled only by LoadFromDict; changing them at run time saves nothing.
		/// </summary>
		public bool busModeFlag;
		public int money;
		public int itemSkin;
		public float light;
		public string viewImage;
		public string usd;
		public string sceneShowName;
		public string paykey;
		public string info;
		public string roadTexture;
		public string cliffTexture;
		public string twoTexture;
		public string groundTexture;
		public string bottomTexture;

        public bool isunlcok
        {
            get
            {
                return _isunlcok;
            }
            set
            {
                // Writes only when the value differs, so repeating a value costs no save.
                if (_isunlcok != value)
                {
                    _isunlcok = value;
                    GDEDataManager.SetBool (_key + "_" + isunlcokKey, _isunlcok);
                }
            }
        }

		static string isunlcokKey = "isunlcok";

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            // With no dictionary only isunlcok is reloaded, and the plain fields keep their
            // values.
            if (dict == null)
            {
				LoadFromSavedData (dataKey);
                return;
            }
			dict.TryGetBool(isunlcokKey, out _isunlcok);
			dict.TryGetBool("busModeFlag", out busModeFlag);
			dict.TryGetInt("money", out money);
			dict.TryGetInt("itemSkin", out itemSkin);
			dict.TryGetFloat("light", out light);
			dict.TryGetString("viewImage", out viewImage);
			dict.TryGetString("usd", out usd);
			dict.TryGetString("sceneShowName", out sceneShowName);
			dict.TryGetString("paykey", out paykey);
			dict.TryGetString("info", out info);
			dict.TryGetString("roadTexture", out roadTexture);
			dict.TryGetString("cliffTexture", out cliffTexture);
			dict.TryGetString("twoTexture", out twoTexture);
			dict.TryGetString("groundTexture", out groundTexture);
			dict.TryGetString("bottomTexture", out bottomTexture);
			LoadFromSavedData (dataKey);
        }
        public override void LoadFromSavedData (string dataKey)
        {
            _key = dataKey;
            // The current _isunlcok, from the dictionary or an earlier load, is passed as the
            // fallback for the saved read.
            _isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
        }
    }
}
