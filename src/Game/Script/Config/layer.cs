/*
 * Physics layer indices for game objects, held as mutable statics.
 */
namespace Game.Script.Config
{
    public class Layer
    {
        public static int PickUp = 10;
        public static int Destructible = 11;
        public static int RaceBase = 12;
    }
}
