/*
 * Loads fifteen tab-separated text tables from Resources into one dictionary per table and hands
 * out rows by their first-column id. Init sets a countdown of 15 and runs each loader in turn. A
 * loader clears its dictionary, parses rows from the file's third line on into entries flagged
 * hasValue, stores them by key and decrements the countdown once it finishes. A loader that throws
 * leaves the countdown positive, so IsTableComplete stays false and a later Init reloads
 * everything. Each getter returns the stored entry, or a newly constructed one on a miss.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

namespace EVVONEX
{
    public class BF_Table : BF_Singleton<BF_Table>
    {
        /// <summary>
        /// Starts at 999 so IsTableComplete is false before Init runs. Init resets it to the number
        /// of loaders it calls, and each loader that reaches its end subtracts one.
        /// </summary>
        int tableCount = 999;

        //여러 엔트리가 있다면 엔트리 단위로 딕셔너리를 추가해준다.
        Dictionary<int, tbl_Exploration> m_tblExploration    = new Dictionary<int, tbl_Exploration>();
        /// <summary>
        /// All fifteen maps are keyed by a row's first column. A repeated key keeps the last row
        /// read, because the loaders store through the indexer rather than Add.
        /// </summary>
        Dictionary<int, tbl_resource>    m_tblResource = new Dictionary<int, tbl_resource>();
        Dictionary<int, tbl_Planet>      m_tblPlanet = new Dictionary<int, tbl_Planet>();
        Dictionary<int, tbl_mission>      m_tblMission = new Dictionary<int, tbl_mission>();
        Dictionary<int, tbl_mission_formula>      m_tblMission_formula = new Dictionary<int, tbl_mission_formula>();
        Dictionary<int, tbl_lab>    m_tblLab = new Dictionary<int, tbl_lab>();
        Dictionary<int, tbl_StringCommon> m_tblStringCommon = new Dictionary<int, tbl_StringCommon>();
        Dictionary<int, tbl_BattleShip> m_tblBtShip = new Dictionary<int, tbl_BattleShip>();
        Dictionary<int, tbl_Skill> m_tblSkill = new Dictionary<int, tbl_Skill>();
        Dictionary<int, tbl_Item> m_tblItem = new Dictionary<int, tbl_Item>();
        Dictionary<int, tbl_RandomBox> m_tblRandomBox = new Dictionary<int, tbl_RandomBox>();
        Dictionary<int, tbl_Shop> m_tblShop = new Dictionary<int, tbl_Shop>();
        Dictionary<int, tbl_collection> m_tblCollection = new Dictionary<int, tbl_collection>();
        Dictionary<int, tbl_Enchant> m_tblEnchant = new Dictionary<int, tbl_Enchant>();
        Dictionary<int, tbl_Tutorial> m_tblTutorial = new Dictionary<int, tbl_Tutorial>();
        /// <summary>
        /// Otherwise every table is loaded again, each loader clearing its map first, so a retry
        /// after an earlier exception replaces data instead of merging with it. If one loader
        /// throws, the loaders after it in this list do not run and the exception leaves Init.
        /// </summary>
        public void Init()
        {
            if (IsTableComplete())
                return;
            string szPath = "TableData/"; 

            // Must equal the number of loader calls below, or the countdown never lands on zero
            // exactly when the last table has loaded.
            tableCount = 15;
            // The ".txt?" and timestamp suffix is cut off in GetStringArray at the first dot. For
            // example, "TableData/tbl_Resource.txt?..." is loaded as the Resources path
            // "TableData/tbl_Resource", so the time never changes which asset is read.
            InitTblResource(szPath + "tbl_Resource.txt?" + System.DateTime.Now);
            InitTblPlanet(szPath + "tbl_Planet.txt?" + System.DateTime.Now);
            InitTblStringCommon(szPath + "tbl_StringCommon.txt?" + System.DateTime.Now);
            InitTblExploration(szPath + "tbl_Exploration.txt?" + System.DateTime.Now);
            InitTblBtShip(szPath + "tbl_BattleShip.txt?" + System.DateTime.Now);
            InitTblLab(szPath + "tbl_Laboratory.txt?" + System.DateTime.Now);
            InitTblMission(szPath + "tbl_Mission.txt?" + System.DateTime.Now);
            InitTblMissionFormula(szPath + "tbl_Mission_Formula.txt?" + System.DateTime.Now);
            InitTblSkill(szPath + "tbl_Skill.txt?" + System.DateTime.Now);
            InitTblItem(szPath + "tbl_Item.txt?" + System.DateTime.Now);
            InitTblRandomBox(szPath + "tbl_RandomBox.txt?" + System.DateTime.Now);
            InitTblShop(szPath + "tbl_Shop.txt?" + System.DateTime.Now);
            InitTblCollection(szPath + "tbl_Collection.txt?" + System.DateTime.Now);
            InitTblEnchant(szPath + "tbl_Enchant.txt?" + System.DateTime.Now);
            InitTblTutorial(szPath + "tbl_Tutorial.txt?" + System.DateTime.Now);
        }

        /// <summary>
        /// True once the count is zero or below. Because of the 999 start, calling single loaders
        /// without Init cannot make this true.
        /// </summary>
        public bool IsTableComplete() { return tableCount <= 0 ? true : false; }
        #region tbl_Resource
        /// <summary>
        /// Resource rows have three columns: an integer id, then name and resource kept as raw
        /// strings. The row handling here is shared by every loader below. The first two lines of
        /// the file are skipped, a row with an empty first column is skipped, and the first row
        /// whose first column is not an integer ends the loop, so rows after it are ignored.
        /// </summary>
        public void InitTblResource(string szPath)
        {
            m_tblResource.Clear();

            // num serves only the TryParse check; the key itself is parsed again from the same
            // column below.
            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                // A blank line splits into a single empty field, so blank lines, including
                // trailing ones after the last row, are skipped here.
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                // Reached only when the first column is an integer. A row with too few columns
                // throws IndexOutOfRangeException and a malformed number throws FormatException,
                // either of which leaves the loader before the countdown step.
                tbl_resource entry = new tbl_resource();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.name = split[index++];
                // As the last column this string depends on the carriage-return strip above;
                // otherwise a CRLF file would leave '\r' inside the value. Numeric last columns
                // parse either way, since int.Parse allows trailing white space.
                entry.resource = split[index++];

                m_tblResource[entry.index] = entry;

            }

            // Runs only when the whole file parsed without an exception.
            tableCount--;
        }

        /// <summary>
        /// On a miss the caller gets a newly constructed entry that this class never flags, while
        /// every stored entry has hasValue set to true. Checking hasValue therefore tells a real
        /// row from a miss without a KeyNotFoundException. The other getters below follow the same
        /// rule.
        /// </summary>
        public tbl_resource GetTblResource(int index)
        {
            if (m_tblResource.ContainsKey(index))
                return m_tblResource[index];
            return new tbl_resource();
        }
        #endregion

        /// <summary>
        /// The path is cut at the first '.', dropping the extension and any query, so a folder or
        /// file name containing a dot would load the wrong path. Resources.Load yields null when no
        /// asset matches, and reading text then throws NullReferenceException. Lines are split on
        /// '\n' only, so CRLF files leave '\r' at each line end for the loaders to remove.
        /// </summary>
        string[] GetStringArray(string szPath)
        {
            string[] result;
            {
                string[] info = szPath.Split('.');
                TextAsset binAsset = Resources.Load(info[0]) as TextAsset;
                result = binAsset.text.Split('\n');
            }

            return result;
        }
        #region tbl_Planet
        /// <summary>
        /// Planet rows have a fixed 30 columns: five ids, then ten monster pairs of ResourceID and
        /// HP, then five loot and box fields. For example, monster slot 3 reads ResourceID from
        /// zero-based column 11 and HP from column 12, since 5 + 3 × 2 = 11.
        /// </summary>
        public void InitTblPlanet(string szPath)
        {
            m_tblPlanet.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_Planet entry = new tbl_Planet();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.stringID_Name = int.Parse(split[index++]);
                entry.stringID_Desc = int.Parse(split[index++]);
                entry.icon = int.Parse(split[index++]);
                entry.nextID = int.Parse(split[index++]);
                // Every planet gets exactly ten slots, and all twenty pair columns must hold
                // integers or int.Parse throws.
                entry.Monster = new Monster[10];
                for (int j = 0; j < 10; j++)
                {
                    entry.Monster[j] = new Monster();
                    entry.Monster[j].ResourceID = int.Parse(split[index++]);
                    entry.Monster[j].HP = int.Parse(split[index++]);
                }

                // These five follow the monster pairs, at zero-based columns 25 to 29.
                entry.lootMin = int.Parse(split[index++]);
                entry.lootMax = int.Parse(split[index++]);
                entry.randomBoxID = int.Parse(split[index++]);
                entry.spaceResourceID = int.Parse(split[index++]);
                entry.bossRandomBoxID = int.Parse(split[index++]);
 
                m_tblPlanet[entry.index] = entry;

            }

            tableCount--;
        }

        public tbl_Planet GetTblPlanet(int index)
        {
            if (m_tblPlanet.ContainsKey(index))
                return m_tblPlanet[index];
            return new tbl_Planet();
        }
        #endregion

        #region tbl_Mission
        /// <summary>
        /// Mission rows have 11 columns in this order. The name and desc columns are stored as raw
        /// text beside their string-table ids.
        /// </summary>
        public void InitTblMission(string szPath)
        {
            m_tblMission.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_mission entry = new tbl_mission();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.name = split[index++];
                entry.stringID_Name = int.Parse(split[index++]);
                entry.desc = split[index++];
                entry.stringID_Desc = int.Parse(split[index++]);
                entry.resource = int.Parse(split[index++]);
                entry.targetValue = int.Parse(split[index++]);
                entry.rewardItem = int.Parse(split[index++]);
                entry.rewardAmount = int.Parse(split[index++]);
                entry.nextID = int.Parse(split[index++]);
                entry.GPGSID = int.Parse(split[index++]);
                m_tblMission[entry.index] = entry;

            }

            tableCount--;
        }

        public tbl_mission GetTblMission(int index)
        {
            if (m_tblMission.ContainsKey(index))
                return m_tblMission[index];
            return new tbl_mission();
        }
        #endregion

        #region tbl_Mission_Formula
        /// <summary>
        /// Same 11-column shape as mission rows, with different meanings for some columns.
        /// Zero-based columns 6 and 7 are repeatValue and maxValue. rewardItem follows at column 8,
        /// and there is no reward amount column.
        /// </summary>
        public void InitTblMissionFormula(string szPath)
        {
            m_tblMission_formula.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_mission_formula entry = new tbl_mission_formula();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.name = split[index++];
                entry.stringID_Name = int.Parse(split[index++]);
                entry.desc = split[index++];
                entry.stringID_Desc = int.Parse(split[index++]);
                entry.resource = int.Parse(split[index++]);
                entry.repeatValue = int.Parse(split[index++]);
                entry.maxValue = int.Parse(split[index++]);
                entry.rewardItem = int.Parse(split[index++]);
                entry.nextID = int.Parse(split[index++]);
                entry.GPGSID = int.Parse(split[index++]);
                m_tblMission_formula[entry.index] = entry;

            }

            tableCount--;
        }

        public tbl_mission_formula GetTblMissionFormula(int index)
        {
            if (m_tblMission_formula.ContainsKey(index))
                return m_tblMission_formula[index];
            return new tbl_mission_formula();
        }
        #endregion

        #region tbl_StringCommon
        /// <summary>
        /// String rows hold an id and 16 text columns, 17 in all. Language slot j comes from column
        /// j + 1, so slot 0 reads column 1 and slot 15 reads column 16.
        /// </summary>
        public void InitTblStringCommon(string szPath)
        {
            m_tblStringCommon.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_StringCommon entry = new tbl_StringCommon();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);

                entry.language = new Language[16];
                for (int j = 0; j < 16; j++)
                {
                    entry.language[j] = new Language();
                    // Text is stored exactly as read. When column 16 ends the row, the
                    // carriage-return strip is what keeps '\r' out of slot 15.
                    entry.language[j].str = split[index++];
                }

                m_tblStringCommon[entry.index] = entry;

            }

            tableCount--;
        }

        public tbl_StringCommon GetTblStringCommon(int index)
        {
            if (m_tblStringCommon.ContainsKey(index))
                return m_tblStringCommon[index];
            return new tbl_StringCommon();
        }
        #endregion

        #region tbl_Lab
        /// <summary>
        /// Lab rows have 26 columns and mix types. isActive is an integer, the three speed and cost
        /// values are floats, price is a double, and showGauge is a boolean.
        /// </summary>
        public void InitTblLab(string szPath)
        {
            m_tblLab.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_lab entry = new tbl_lab();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.name = split[index++];
                entry.stringID_Name = int.Parse(split[index++]);
                entry.desc = split[index++];
                entry.stringID_Desc = int.Parse(split[index++]);
                entry.resource = int.Parse(split[index++]);
                entry.nextID = int.Parse(split[index++]);
                entry.initLevel = int.Parse(split[index++]);
                entry.maxLevel = int.Parse(split[index++]);
                entry.isActive = int.Parse(split[index++]);
                entry.itemType1 = int.Parse(split[index++]);
                entry.itemValue1 = int.Parse(split[index++]);
                entry.itemValue2 = int.Parse(split[index++]);
                entry.itemValue3 = int.Parse(split[index++]);
                entry.itemValue4 = int.Parse(split[index++]);
                entry.itemValue5 = int.Parse(split[index++]);
                entry.coolTime = int.Parse(split[index++]);
                entry.duration = int.Parse(split[index++]);
                // The tables write decimals with a dot, so they are read in the invariant culture
                // whatever the device's decimal mark.
                entry.attackSpeed = float.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.costInit = float.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.costPower = float.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.priceType = int.Parse(split[index++]);
                // Unlike the int prices in the other tables, this column is read as a double, so
                // it may hold a fractional or very large value.
                entry.price = double.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.itemType = int.Parse(split[index++]);
                entry.unLockLevel = int.Parse(split[index++]);
                // bool.Parse accepts only "True" or "False", in any case and with surrounding
                // white space. A 1 or 0 here throws FormatException and aborts the whole lab load.
                entry.showGauge = bool.Parse(split[index++]);

                m_tblLab[entry.index] = entry;

            }
            tableCount--;
        }

        public tbl_lab GetTblLab(int index)
        {
            if (m_tblLab.ContainsKey(index))
                return m_tblLab[index];
            return new tbl_lab();
        }
        #endregion

        #region tblExploration
        /// <summary>
        /// Exploration rows have 14 columns. Here price is parsed as an int, and the unlock rule is
        /// a pair of a referenced id and a level.
        /// </summary>
        public void InitTblExploration(string szPath)
        {
            m_tblExploration.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_Exploration entry = new tbl_Exploration();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.name = split[index++];
                entry.stringID_Name = int.Parse(split[index++]);
                entry.desc = split[index++];
                entry.stringID_Desc = int.Parse(split[index++]);
                entry.resource = int.Parse(split[index++]);
                entry.nextID = int.Parse(split[index++]);
                entry.initLevel = int.Parse(split[index++]);
                entry.maxLevel = int.Parse(split[index++]);
                entry.rewarditemID = int.Parse(split[index++]);
                entry.coolTime = int.Parse(split[index++]);
                entry.unLockRefID = int.Parse(split[index++]);
                entry.unLockLevel = int.Parse(split[index++]);
                entry.price = int.Parse(split[index++]);

                m_tblExploration[entry.index] = entry;

            }
            tableCount--;
        }

        /// <summary>
        /// Returns the stored row for the id, or a new unflagged entry when absent.
        /// </summary>
        public tbl_Exploration GetTblExp(int index)
        {
            if (m_tblExploration.ContainsKey(index))
                return m_tblExploration[index];
            return new tbl_Exploration();
        }
        #endregion

        #region tbl_BtShip
        /// <summary>
        /// Battleship rows have 9 columns. The field traget is filled from zero-based column 5,
        /// between the description id and level.
        /// </summary>
        public void InitTblBtShip(string szPath)
        {
            m_tblBtShip.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_BattleShip entry = new tbl_BattleShip();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.name = split[index++];
                entry.stringID_Name = int.Parse(split[index++]);
                entry.desc = split[index++];
                entry.stringID_Desc = int.Parse(split[index++]);
                entry.traget = int.Parse(split[index++]);
                entry.level = int.Parse(split[index++]);
                entry.resourceID = int.Parse(split[index++]);
                entry.nextID = int.Parse(split[index++]);

                m_tblBtShip[entry.index] = entry;

            }
            tableCount--;
        }

        public tbl_BattleShip GetTblBTShip(int index)
        {
            if (m_tblBtShip.ContainsKey(index))
                return m_tblBtShip[index];
            return new tbl_BattleShip();
        }
        #endregion


        #region tbl_Skill
        /// <summary>
        /// Skill rows have 6 numeric columns and no name or description text, so column 1 is
        /// maxLevel rather than a name.
        /// </summary>
        public void InitTblSkill(string szPath)
        {
            m_tblSkill.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_Skill entry = new tbl_Skill();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.maxLevel = int.Parse(split[index++]);
                entry.priceType = int.Parse(split[index++]);
                entry.price = int.Parse(split[index++]);
                entry.nextID = int.Parse(split[index++]);
                entry.unLockLevel = int.Parse(split[index++]);

                m_tblSkill[entry.index] = entry;

            }
            tableCount--;
        }

        public tbl_Skill GetTblSkill(int index)
        {
            if (m_tblSkill.ContainsKey(index))
                return m_tblSkill[index];
            return new tbl_Skill();
        }
        #endregion

        #region tbl_Item
        /// <summary>
        /// Item rows have 17 columns. The five generic values sit between itemType and nextID, and
        /// the prefab name ends the row.
        /// </summary>
        public void InitTblItem(string szPath)
        {
            m_tblItem.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_Item entry = new tbl_Item();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.name = split[index++];
                entry.stringID_Name = int.Parse(split[index++]);
                entry.desc = split[index++];
                entry.stringID_Desc = int.Parse(split[index++]);
                entry.resourceID = int.Parse(split[index++]);
                entry.itemType = int.Parse(split[index++]);
                entry.value1 = int.Parse(split[index++]);
                entry.value2 = int.Parse(split[index++]);
                entry.value3 = int.Parse(split[index++]);
                entry.value4 = int.Parse(split[index++]);
                entry.value5 = int.Parse(split[index++]);
                entry.nextID = int.Parse(split[index++]);
                entry.notify = int.Parse(split[index++]);
                entry.priceType = int.Parse(split[index++]);
                entry.price = int.Parse(split[index++]);
                // As the last column, prefabName relies on the carriage-return strip; a stray '\r'
                // would otherwise end up inside the stored name.
                entry.prefabName = split[index++];
                m_tblItem[entry.index] = entry;

            }
            tableCount--;
        }

        public tbl_Item GetTblItem(int index)
        {
            if (m_tblItem.ContainsKey(index))
                return m_tblItem[index];
            return new tbl_Item();
        }
        #endregion

        #region tbl_Shop
        /// <summary>
        /// Shop rows have 9 columns. isShow goes through bool.Parse and needs "True" or "False",
        /// and productID is kept as raw text.
        /// </summary>
        public void InitTblShop(string szPath)
        {
            m_tblShop.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_Shop entry = new tbl_Shop();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.name = split[index++];
                entry.stringID_Name = int.Parse(split[index++]);
                entry.desc = split[index++];
                entry.stringID_Desc = int.Parse(split[index++]);
                entry.itemID = int.Parse(split[index++]);
                entry.isShow = bool.Parse(split[index++]);
                entry.actionType = int.Parse(split[index++]);
                // The last column is a string, so it depends on the '\r' strip to match ids
                // exactly.
                entry.productID = split[index++];

                m_tblShop[entry.index] = entry;

            }
            tableCount--;
        }

        public tbl_Shop GetTblShop(int index)
        {
            if (m_tblShop.ContainsKey(index))
                return m_tblShop[index];
            return new tbl_Shop();
        }
        #endregion

        #region tbl_RandomBox
        /// <summary>
        /// Random box rows vary in length: groupID, name, itmeType and a count, then that many
        /// pairs of prob and itemID. For example, a count of 3 needs 4 + 3 × 2 = 10 columns.
        /// </summary>
        public void InitTblRandomBox(string szPath)
        {
            m_tblRandomBox.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_RandomBox entry = new tbl_RandomBox();
                entry.hasValue = true;

                int index = 0;
                entry.groupID = int.Parse(split[index++]);
                entry.name = split[index++];
                entry.itmeType = int.Parse(split[index++]);
                int itmeCount = int.Parse(split[index++]);
                // A count of 0 gives an empty array, and a negative count throws OverflowException
                // from the allocation. A count larger than the pairs present throws
                // IndexOutOfRangeException partway through the row.
                entry.RandomItem = new RandomItem[itmeCount];
                for (int j = 0; j < itmeCount; j++)
                {
                    entry.RandomItem[j] = new RandomItem();
                    entry.RandomItem[j].prob = int.Parse(split[index++]);
                    entry.RandomItem[j].itemID = int.Parse(split[index++]);
                }

                // Keyed by groupID, so a second row with the same group replaces the first instead
                // of adding its items to it.
                m_tblRandomBox[entry.groupID] = entry;

            }
            tableCount--;
        }

        /// <summary>
        /// The argument is the group id taken from the first column of the row.
        /// </summary>
        public tbl_RandomBox GetTblRandomBox(int index)
        {
            if (m_tblRandomBox.ContainsKey(index))
                return m_tblRandomBox[index];
            return new tbl_RandomBox();
        }
        #endregion

        #region tblCollection
        /// <summary>
        /// Collection rows have 12 columns. Each float value follows its type column, as the pairs
        /// type1, value1 and type2, value2, and nextID ends the row.
        /// </summary>
        public void InitTblCollection(string szPath)
        {
            m_tblCollection.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_collection entry = new tbl_collection();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.name = split[index++];
                entry.stringID_Name = int.Parse(split[index++]);
                entry.desc = split[index++];
                entry.stringID_Desc = int.Parse(split[index++]);
                entry.resource = int.Parse(split[index++]);
                entry.targetValue = int.Parse(split[index++]);
                entry.type1 = int.Parse(split[index++]);
                entry.value1 = float.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.type2 = int.Parse(split[index++]);
                entry.value2 = float.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.nextID = int.Parse(split[index++]);

                m_tblCollection[entry.index] = entry;

            }
            tableCount--;
        }

        public tbl_collection GetTblCollection(int index)
        {
            if (m_tblCollection.ContainsKey(index))
                return m_tblCollection[index];
            return new tbl_collection();
        }
        #endregion

        #region tbl_Enchant
        /// <summary>
        /// Enchant rows have 11 columns. upGradEft1 is a float read in the invariant culture, while
        /// upGradEft2 and reqNum are integers.
        /// </summary>
        public void InitTblEnchant(string szPath)
        {
            m_tblEnchant.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_Enchant entry = new tbl_Enchant();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.name = split[index++];
                entry.stringID_Name = int.Parse(split[index++]);
                entry.desc = split[index++];
                entry.stringID_Desc = int.Parse(split[index++]);
                entry.resourceID = int.Parse(split[index++]);
                entry.nextID = int.Parse(split[index++]);
                entry.upGradEft1 = float.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.upGradEft2 = int.Parse(split[index++]);
                entry.priceType = int.Parse(split[index++]);
                entry.reqNum = int.Parse(split[index++]);

                m_tblEnchant[entry.index] = entry;

            }
            tableCount--;
        }

        public tbl_Enchant GetTblEnchant(int index)
        {
            if (m_tblEnchant.ContainsKey(index))
                return m_tblEnchant[index];
            return new tbl_Enchant();
        }
        #endregion
        #region tbl_Tutorial
        /// <summary>
        /// Tutorial rows have 14 columns. The arrow position and rotation and the description
        /// position are five floats read in the invariant culture, and nextID ends the row.
        /// </summary>
        public void InitTblTutorial(string szPath)
        {
            m_tblTutorial.Clear();

            int num = 0;
            string[] s = GetStringArray(szPath);

            for (int i = 2; i < s.Length; i++)
            {
                string[] split = s[i].Split('\t');
                if (0 >= split.Length || 0 >= split[0].Length)
                    continue;
                //맨끝에 캐리지 리턴
                split[split.Length - 1] = split[split.Length - 1].Replace("\r", string.Empty);

                //해당하는 타입 초기화
                if (int.TryParse(split[0], out num) == false)
                    break;
                tbl_Tutorial entry = new tbl_Tutorial();
                entry.hasValue = true;

                int index = 0;
                entry.index = int.Parse(split[index++]);
                entry.name = split[index++];
                entry.stringID_Name = int.Parse(split[index++]);
                entry.desc = split[index++];
                entry.stringID_Desc = int.Parse(split[index++]);
                entry.NCPresourceID = int.Parse(split[index++]);
                entry.resourceID = int.Parse(split[index++]);
                entry.type = int.Parse(split[index++]);
                entry.arrowPosX = float.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.arrowPosY = float.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.arrowRotZ = float.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.descPosX = float.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.descPosY = float.Parse(split[index++], CultureInfo.InvariantCulture);
                entry.nextID = int.Parse(split[index++]);

                m_tblTutorial[entry.index] = entry;

            }
            tableCount--;
        }

        /// <summary>
        /// Returns the stored step for the id, or a new unflagged entry when absent.
        /// </summary>
        public tbl_Tutorial GetTblTutorial(int index)
        {
            if (m_tblTutorial.ContainsKey(index))
                return m_tblTutorial[index];
            return new tbl_Tutorial();
        }
        #endregion
    }
}
