/*
 * Folder prefixes relative to Resources, each ending in a slash so that an asset name can be
 * appended directly; e.g. TRAIL plus a name gives "prefab/trail/" followed by that name. Several
 * prefixes sit inside others: BULLET inside WEAPON, MAP_ITEM inside MAP, SOUND_UI inside SOUND,
 * and UI_ITEM and GUN_IMG inside UI. The fields are static but not readonly, so any code can
 * reassign them.
 */
namespace UnityEngine
{
    public static  class Path
    {
        public static string PARTICLE = "prefab/particle/";
        public static string SOUND = "prefab/sound/";
        public static string WEAPON = "prefab/weapon/";
        public static string BULLET = "prefab/weapon/bullet/";
        public static string TRAIL = "prefab/trail/";
        public static string ENTITY = "prefab/entity/";
        public static string HOUSE = "prefab/house/";
        public static string UI = "prefab/UI/";
        public static string ENERGYPICKUP = "prefab/pickup/energyCrystal/";
        public static string UI_ITEM = "prefab/UI/item/";
        public static string Vehicle = "prefab/vehicle/";
        public static string OTHER = "prefab/other/";
        public static string DESTRUCTIVE = "prefab/destructive/";
        public static string MAP = "prefab/map/";
        public static string MODEL = "prefab/model/";
        public static string CAMERA = "prefab/camera/";
        public static string SKYBOX = "prefab/skybox/";
        public static string MAP_ITEM = "prefab/map/item/";
        public static string SOUND_UI = "prefab/sound/ui/";
        public static string GUN_IMG = "prefab/UI/img/gunImg/";
    }
}
