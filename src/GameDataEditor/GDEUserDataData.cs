/*
 * Holds one keyed record of six player values and keeps each one in step with GDEDataManager's
 * saved store, under keys built as "<record key>_<field name>". Loading takes starting values from
 * a dictionary and then overlays any saved values. Each property setter writes its new value
 * through to the store. Reset methods ask the manager to restore a field's default, then reread
 * the field from the manager's dictionary for this record. _key must be set, by the key
 * constructor or a load, before setters run, because every saved key is built from it.
 */
using System;
using System.Collections.Generic;


namespace GameDataEditor
{
    [System.Serializable]
    public class GDEUserDataData : IGDEData
    {
        public GDEUserDataData()
        {
            _key = string.Empty;
        }
        public GDEUserDataData(string key)
        {
            _key = key;
        }
		/// <summary>
		/// Backing fields; assigning them directly updates memory only and saves nothing, which is
		/// how the load and reset methods fill them without writing back.
		/// </summary>
		bool _busModeFlag;
		int _money;
		int _nowlevel;
		string _nowcar;
		string _nowScene;
		string _nowBusCar;

        public bool busModeFlag
        {
            get
            {
                return _busModeFlag;
            }
            set
            {
                // Writes only on a real change: with record key "UserData" and money at 100,
                // setting 100 writes nothing, while setting 150 stores 150 under "UserData_money".
                if (_busModeFlag != value)
                {
                    _busModeFlag = value;
                    GDEDataManager.SetBool (_key + "_" + busModeFlagKey, _busModeFlag);
                }
            }
        }
        public int money
        {
            get
            {
                return _money;
            }
            set
            {
                if (_money != value)
                {
                    _money = value;
                    GDEDataManager.SetInt (_key + "_" + moneyKey, _money);
                }
            }
        }
        public int nowlevel
        {
            get
            {
                return _nowlevel;
            }
            set
            {
                if (_nowlevel != value)
                {
                    _nowlevel = value;
                    GDEDataManager.SetInt (_key + "_" + nowlevelKey, _nowlevel);
                }
            }
        }
        public string nowcar
        {
            get
            {
                return _nowcar;
            }
            set
            {
                // String != compares by value, so assigning an equal string, or null over null,
                // triggers no save.
                if (_nowcar != value)
                {
                    _nowcar = value;
                    GDEDataManager.SetString (_key + "_" + nowcarKey, _nowcar);
                }
            }
        }
        public string nowScene
        {
            get
            {
                return _nowScene;
            }
            set
            {
                if (_nowScene != value)
                {
                    _nowScene = value;
                    GDEDataManager.SetString (_key + "_" + nowSceneKey, _nowScene);
                }
            }
        }
        public string nowBusCar
        {
            get
            {
                return _nowBusCar;
            }
            set
            {
                if (_nowBusCar != value)
                {
                    _nowBusCar = value;
                    GDEDataManager.SetString (_key + "_" + nowBusCarKey, _nowBusCar);
                }
            }
        }

		/// <summary>
		/// Each name serves both as the dictionary entry name and as the saved-key suffix, so
		/// renaming one changes both lookups and stops existing saved values from being found.
		/// </summary>
		static string busModeFlagKey = "busModeFlag";
		static string moneyKey = "money";
		static string nowlevelKey = "nowlevel";
		static string nowcarKey = "nowcar";
		static string nowSceneKey = "nowScene";
		static string nowBusCarKey = "nowBusCar";

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // Set before the null check so the fallback path and later setters use the new record
            // key.
            _key = dataKey;
	
            // With no dictionary, the fields keep their current values, which then act as the
            // fallbacks for the saved-data read.
            if (dict == null)
            {
				LoadFromSavedData (dataKey);	
                return;
            }
			// Dictionary entries act as defaults; the LoadFromSavedData call below replaces any of
			// them that have a saved value.
			dict.TryGetBool(busModeFlagKey, out _busModeFlag);
			dict.TryGetInt(moneyKey, out _money);
			dict.TryGetInt(nowlevelKey, out _nowlevel);
			dict.TryGetString(nowcarKey, out _nowcar);
			dict.TryGetString(nowSceneKey, out _nowScene);
			dict.TryGetString(nowBusCarKey, out _nowBusCar);
			LoadFromSavedData (dataKey);
        }
        public override void LoadFromSavedData (string dataKey)
        {
            _key = dataKey;
            // The current field value is passed as the fallback, so a field with no saved entry
            // keeps the value it got from the dictionary.
            _busModeFlag = GDEDataManager.GetBool(_key + "_" + busModeFlagKey, _busModeFlag);
            _money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
            _nowlevel = GDEDataManager.GetInt(_key + "_" + nowlevelKey, _nowlevel);
            _nowcar = GDEDataManager.GetString(_key + "_" + nowcarKey, _nowcar);
            _nowScene = GDEDataManager.GetString(_key + "_" + nowSceneKey, _nowScene);
            _nowBusCar = GDEDataManager.GetString(_key + "_" + nowBusCarKey, _nowBusCar);
        }
        
        public void Reset_busModeFlag () 
        {
			// After the reset, the field is reread from the manager's dictionary and not from
			// saved data, so memory holds that dictionary value.
			GDEDataManager.ResetToDefault(_key, busModeFlagKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
			dict.TryGetBool(busModeFlagKey, out _busModeFlag);
        }
        public void Reset_money () 
        {
			GDEDataManager.ResetToDefault(_key, moneyKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(moneyKey, out _money);
        }
        public void Reset_nowlevel () 
        {
			GDEDataManager.ResetToDefault(_key, nowlevelKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(nowlevelKey, out _nowlevel);
        }
        public void Reset_nowcar () 
        {
			GDEDataManager.ResetToDefault(_key, nowcarKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
			dict.TryGetString(nowcarKey, out _nowcar);
        }
        public void Reset_nowScene () 
        {
			GDEDataManager.ResetToDefault(_key, nowSceneKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
			dict.TryGetString(nowSceneKey, out _nowScene);
        }
        public void Reset_nowBusCar () 
        {
			GDEDataManager.ResetToDefault(_key, nowBusCarKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
			dict.TryGetString(nowBusCarKey, out _nowBusCar);
        }
        public void ResetAll ()
        {
			// Each field is reset separately, so the order does not matter; LoadFromDict then
			// refreshes all six fields, including the saved-data overlay.
			GDEDataManager.ResetToDefault(_key, moneyKey);
			GDEDataManager.ResetToDefault(_key, nowlevelKey);
			GDEDataManager.ResetToDefault(_key, nowcarKey);
			GDEDataManager.ResetToDefault(_key, nowSceneKey);
			GDEDataManager.ResetToDefault(_key, busModeFlagKey);
			GDEDataManager.ResetToDefault(_key, nowBusCarKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }
    }
}
