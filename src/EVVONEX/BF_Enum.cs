namespace EVVONEX
{
    // tbl_Item.itemType
    public enum ItemType
    {
        GoldCoupon = 1,
        JewelCoupon,
        CoinCoupon,
        GoldCouponFromMonster,
        RandomBox,
        Pakage,
        Collection,
        AutoClick,
        Buff_battleship_damage,
        Buff_dron_damage,
    }

    // tbl_collection.type1/type2, in the order of their _EffectInfo slots; string 3026 + type names each.
    public enum Effect
    {
        IncAllAttack,
        IncBattleShipDemageRate,
        IncDronDemageRate,
        IncSpecialDemageRate,
        AutoClick,
        IncGodlRate,
        IncJewelRate,
        IncCoinRate,
        IncCreticalDemageRate,
        IncCreaticalProb,
        DecMonsterHPRate,
        DecExpTimeRate,
        IncBattleShipDemagTime,
        IncDronDemageTime,
        IncAllAttackTime,
    }

    // priceType of tbl_Skill and tbl_Enchant
    public enum Currency
    {
        ByGlod,
        ByJewel,
        ByCoin,
    }

    public enum BulletType
    {
        Normal,
        Dual,
        AtOnce,
    }

    public enum FadeType
    {
        In,
        Out,
        OutIn,
    }

    public enum eLanguage
    {
        None,
    }

    // The language columns of tbl_StringCommon; column 0 is the default text.
    public enum c_langauge_type
    {
        none = 0,
        ko, en, ja, chS, chT, pt, tr, fr, ge, es, ru, vi, th, it, id,
        num = 16,
    }
}
