/*
 * Holds one item record under a key. Price, paint color, icon and resource name come from a
 * dictionary, while isunlcok is the one value saved through GDEDataManager, under the key, an
 * underscore and isunlcok. LoadFromDict reads every field and ends with LoadFromSavedData, so a
 * saved isunlcok replaces the dictionary's.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    [System.Serializable]
    public class GDEItemData : IGDEData
    {
        public GDEItemData()
        {
            _key = string.Empty;
        }
        public GDEItemData(string key)
        {
            _key = key;
        }
		bool _isunlcok;
		public int money;
		public Color paintcolor;
		public string icon;
		public string resouce;

        public bool isunlcok
        {
            get
            {
                return _isunlcok;
            }
            set
            {
                // Writes only on a change; an item keyed red saves to red_isunlcok.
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
            // Without a dictionary only isunlcok is reloaded.
            if (dict == null)
            {
				LoadFromSavedData (dataKey);
                return;
            }
			dict.TryGetBool(isunlcokKey, out _isunlcok);
			dict.TryGetInt("money", out money);
			dict.TryGetColor("paintcolor", out paintcolor);
			dict.TryGetString("icon", out icon);
			dict.TryGetString("resouce", out resouce);
			LoadFromSavedData (dataKey);
        }
        public override void LoadFromSavedData (string dataKey)
        {
            _key = dataKey;
            _isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
        }
    }
}
