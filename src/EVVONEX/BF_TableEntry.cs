/*
 * Plain data classes, one per loaded table, with fields named after the table columns. Nested
 * rows, such as a planet's monsters, a string's languages and a random box's items, are arrays of
 * the small classes at the end. Other code reads these rows through BF_Table getters and follows
 * nextID from one row to the next.
 */
namespace EVVONEX
{
    // One row of each table that BF_Table loads; hasValue is false for an id the table lacks.

    public class tbl_resource
    {
        public bool hasValue;
        public int index;
        public string name;
        /// <summary>
        /// The name handed to Dradetix_Resource.GetSprite for lab icons and monster sprites.
        /// </summary>
        public string resource;
    }

    public class tbl_Planet
    {
        public bool hasValue;
        public int index;
        public int stringID_Name;
        public int stringID_Desc;
        public int icon;
        /// <summary>
        /// The planet the player moves to after this planet's boss dies; 0 keeps the player on the
        /// same planet and only resets the monster number.
        /// </summary>
        public int nextID;
        /// <summary>
        /// Indexed by the player's monster number, 0 to 9, with 9 the boss. Spawned HP is HP times
        /// one minus effect slot 10, so HP 1000 with a value of 0.2 gives 800.
        /// </summary>
        public Monster[] Monster;
        public int lootMin;
        public int lootMax;
        public int randomBoxID;
        public int spaceResourceID;
        public int bossRandomBoxID;
    }

    public class tbl_mission
    {
        public bool hasValue;
        public int index;
        public string name;
        public int stringID_Name;
        public string desc;
        public int stringID_Desc;
        public int resource;
        public int targetValue;
        public int rewardItem;
        public int rewardAmount;
        public int nextID;
        public int GPGSID;
    }

    public class tbl_mission_formula
    {
        public bool hasValue;
        public int index;
        public string name;
        public int stringID_Name;
        public string desc;
        public int stringID_Desc;
        public int resource;
        public int repeatValue;
        public int maxValue;
        public int rewardItem;
        public int nextID;
        public int GPGSID;
    }

    public class tbl_StringCommon
    {
        public bool hasValue;
        public int index;
        /// <summary>
        /// Indexed by the number BF_App.LoadLanguage returns, in c_langauge_type order.
        /// </summary>
        public Language[] language;
    }

    public class tbl_lab
    {
        public bool hasValue;
        public int index;
        public string name;
        public int stringID_Name;
        public string desc;
        public int stringID_Desc;
        public int resource;
        /// <summary>
        /// 0 marks the top level: the row shows MAX, its button is disabled and LevelUp does
        /// nothing.
        /// </summary>
        public int nextID;
        public int initLevel;
        public int maxLevel;
        public int isActive;
        public int itemType1;
        /// <summary>
        /// In the rows of lab slot 1 this is the manual tap damage, and the following row's value
        /// becomes the next-level damage.
        /// </summary>
        public int itemValue1;
        /// <summary>
        /// For a lab linked to a skill, this becomes that skill's reqMoney at each level.
        /// </summary>
        public int itemValue2;
        /// <summary>
        /// For lab slot 3, a change from the previous row's value raises the drone change event.
        /// </summary>
        public int itemValue3;
        public int itemValue4;
        public int itemValue5;
        public int coolTime;
        public int duration;
        public float attackSpeed;
        public float costInit;
        public float costPower;
        public int priceType;
        /// <summary>
        /// The cost of moving from this row to the next; it is copied into reqGold when this row is
        /// reached.
        /// </summary>
        public double price;
        public int itemType;
        public int unLockLevel;
        public bool showGauge;
    }

    public class tbl_Exploration
    {
        public bool hasValue;
        public int index;
        public string name;
        public int stringID_Name;
        public string desc;
        public int stringID_Desc;
        public int resource;
        public int nextID;
        public int initLevel;
        public int maxLevel;
        public int rewarditemID;
        public int coolTime;
        public int unLockRefID;
        public int unLockLevel;
        public int price;
    }

    public class tbl_BattleShip
    {
        public bool hasValue;
        public int index;
        public string name;
        public int stringID_Name;
        public string desc;
        public int stringID_Desc;
        public int traget;
        public int level;
        public int resourceID;
        public int nextID;
    }

    public class tbl_Skill
    {
        public bool hasValue;
        public int index;
        public int maxLevel;
        /// <summary>
        /// A Currency value; any number that is neither jewel nor coin is charged in gold.
        /// </summary>
        public int priceType;
        public int price;
        public int nextID;
        /// <summary>
        /// Compared against the player's planet number: the unlock button needs the planet to be at
        /// least this and the balance to be at least price.
        /// </summary>
        public int unLockLevel;
    }

    public class tbl_Item
    {
        public bool hasValue;
        public int index;
        public string name;
        public int stringID_Name;
        public string desc;
        public int stringID_Desc;
        public int resourceID;
        /// <summary>
        /// An ItemType value; the numbering starts at 1.
        /// </summary>
        public int itemType;
        public int value1;
        public int value2;
        public int value3;
        public int value4;
        public int value5;
        public int nextID;
        public int notify;
        public int priceType;
        public int price;
        public string prefabName;
    }

    public class tbl_Shop
    {
        public bool hasValue;
        public int index;
        public string name;
        public int stringID_Name;
        public string desc;
        public int stringID_Desc;
        public int itemID;
        public bool isShow;
        public int actionType;
        /// <summary>
        /// The store product id that the shop buttons for rows 1 to 4 pass to
        /// IAP_manager.BuyProductID.
        /// </summary>
        public string productID;
    }

    public class tbl_RandomBox
    {
        public bool hasValue;
        public int groupID;
        public string name;
        public int itmeType;
        public RandomItem[] RandomItem;
    }

    public class tbl_collection
    {
        public bool hasValue;
        public int index;
        public string name;
        public int stringID_Name;
        public string desc;
        public int stringID_Desc;
        public int resource;
        public int targetValue;
        /// <summary>
        /// type1 and type2 are Effect values, paired with value1 and value2.
        /// </summary>
        public int type1;
        public float value1;
        public int type2;
        public float value2;
        public int nextID;
    }

    public class tbl_Enchant
    {
        public bool hasValue;
        public int index;
        public string name;
        public int stringID_Name;
        public string desc;
        public int stringID_Desc;
        public int resourceID;
        public int nextID;
        public float upGradEft1;
        public int upGradEft2;
        public int priceType;
        public int reqNum;
    }

    public class tbl_Tutorial
    {
        public bool hasValue;
        public int index;
        public string name;
        public int stringID_Name;
        public string desc;
        public int stringID_Desc;
        public int NCPresourceID;
        public int resourceID;
        public int type;
        public float arrowPosX;
        public float arrowPosY;
        public float arrowRotZ;
        public float descPosX;
        public float descPosY;
        public int nextID;
    }

    public class Monster
    {
        public int ResourceID;
        public int HP;
    }

    public class Language
    {
        public string str;
    }

    public class RandomItem
    {
        public int prob;
        public int itemID;
    }

    // A struct, since its arrays are filled element by element.
    public struct probTable
    {
        public int probMin;
        public int probMax;
        public int itemID;
    }
}
