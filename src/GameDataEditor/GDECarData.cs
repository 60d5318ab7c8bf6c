/*
 * Holds one car's data record under a key. Four values, isunlcok, nowLevel, nowpaint and nowwheel,
 * sit behind properties that write each change to GDEDataManager under the key, an underscore and
 * the field's name. The other fields are plain and are only filled from a dictionary. LoadFromDict
 * fills every field from the given dictionary and then calls LoadFromSavedData, which lays the
 * saved values of the four over them.
 */
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    [System.Serializable]
    public class GDECarData : IGDEData
    {
        public GDECarData()
        {
            _key = string.Empty;
        }
        public GDECarData(string key)
        {
            _key = key;
        }
		/// <summary>
		/// Backing fields of the saved properties; both load methods write them directly, so
		/// loading never saves anything back.
		/// </summary>
		bool _isunlcok;
		int _nowLevel;
		GDEItemData _nowpaint;
		GDEItemData _nowwheel;
		/// <summary>
		/// Plain fields, filled only by LoadFromDict; this class never saves them, so changes made
		/// at run time are not kept.
		/// </summary>
		public bool busModeFlag;
		public int money;
		public int upDateMoney;
		public float speed;
		public float speedAdd;
		public float handl;
		public float handlAdd;
		public string toshow;
		public string buycarkeykey;
		public string fullUpdatekey;
		public string buycarneedrealmoney;
		public List<GDEItemData> paint_list;
		public List<GDEItemData> wheel_list;
		public List<GDEItemData> borad_list;

        public bool isunlcok
        {
            get
            {
                return _isunlcok;
            }
            set
            {
                // Saves only when the value changes, so setting the same value again costs no
                // write.
                if (_isunlcok != value)
                {
                    _isunlcok = value;
                    GDEDataManager.SetBool (_key + "_" + isunlcokKey, _isunlcok);
                }
            }
        }
        public int nowLevel
        {
            get
            {
                return _nowLevel;
            }
            set
            {
                if (_nowLevel != value)
                {
                    _nowLevel = value;
                    GDEDataManager.SetInt (_key + "_" + nowLevelKey, _nowLevel);
                }
            }
        }
        // An item reference is saved as the item's key.
        public GDEItemData nowpaint
        {
            get
            {
                return _nowpaint;
            }
            set
            {
                // Compares keys, not references, so an item with the same key as the current one
                // is neither stored nor saved. With key car1 and an item keyed red, the string red
                // is saved under car1_nowpaint.
                if (_nowpaint == null || _nowpaint.Key != value.Key)
                {
                    _nowpaint = value;
                    GDEDataManager.SetString (_key + "_" + nowpaintKey, _nowpaint.Key);
                }
            }
        }
        public GDEItemData nowwheel
        {
            get
            {
                return _nowwheel;
            }
            set
            {
                if (_nowwheel == null || _nowwheel.Key != value.Key)
                {
                    _nowwheel = value;
                    GDEDataManager.SetString (_key + "_" + nowwheelKey, _nowwheel.Key);
                }
            }
        }

		/// <summary>
		/// These names serve both as dictionary keys and as the suffix of the saved keys.
		/// </summary>
		static string isunlcokKey = "isunlcok";
		static string nowLevelKey = "nowLevel";
		static string nowpaintKey = "nowpaint";
		static string nowwheelKey = "nowwheel";

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            // With no dictionary only the four saved values are reloaded, and the plain fields
            // keep what they held.
            if (dict == null)
            {
				LoadFromSavedData (dataKey);
                return;
            }
			dict.TryGetBool(isunlcokKey, out _isunlcok);
			dict.TryGetInt(nowLevelKey, out _nowLevel);
			dict.TryGetCustom(nowpaintKey, out _nowpaint);
			dict.TryGetCustom(nowwheelKey, out _nowwheel);
			dict.TryGetBool("busModeFlag", out busModeFlag);
			dict.TryGetInt("money", out money);
			dict.TryGetInt("upDateMoney", out upDateMoney);
			dict.TryGetFloat("speed", out speed);
			dict.TryGetFloat("speedAdd", out speedAdd);
			dict.TryGetFloat("handl", out handl);
			dict.TryGetFloat("handlAdd", out handlAdd);
			dict.TryGetString("toshow", out toshow);
			dict.TryGetString("buycarkeykey", out buycarkeykey);
			dict.TryGetString("fullUpdatekey", out fullUpdatekey);
			dict.TryGetString("buycarneedrealmoney", out buycarneedrealmoney);
			dict.TryGetCustomList("paint_list", out paint_list);
			dict.TryGetCustomList("wheel_list", out wheel_list);
			dict.TryGetCustomList("borad_list", out borad_list);
			// Runs last, so a saved value wins over the dictionary's, which is passed as the
			// fallback to each read.
			LoadFromSavedData (dataKey);
        }
        public override void LoadFromSavedData (string dataKey)
        {
            _key = dataKey;
            _isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
            _nowLevel = GDEDataManager.GetInt(_key + "_" + nowLevelKey, _nowLevel);
            // A saved item key, where there is one, names the item to load.
            GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(_key + "_" + nowpaintKey, _nowpaint == null ? null : _nowpaint.Key), out _nowpaint);
            GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(_key + "_" + nowwheelKey, _nowwheel == null ? null : _nowwheel.Key), out _nowwheel);
        }
    }
}
