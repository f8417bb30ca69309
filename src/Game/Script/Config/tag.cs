/*
 * Tag strings for CompareTag checks. Each value must exist as a project tag with the same casing;
 * note that deadZone, car and airEntity are not capitalised like the rest. The fields are static
 * but not readonly.
 */
namespace Game.Script.Config
{
    public class Tag
    {
        public static string TERRAIN = "Terrain";
        public static string WATER = "Water";
        public static string HOUSE = "House";
        public static string PLAYER = "Player";
        public static string DEADZONE = "deadZone";
        public static string GROUND_WEAPON = "GroundWeapon";
        public static string GROUND_ENERGY = "GroundEnergy";
        public static string Car = "car";
        public static string ENEMY = "Enemy";
        public static string AIR_ENTITY = "airEntity";
        public static string UNTAG = "Untagged";
        public static string DESTRUCTIVE = "Destructive";
    }
}
