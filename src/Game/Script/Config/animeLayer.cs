/*
 * Animation layer names, held as mutable static strings.
 */
namespace Game.Script.Config
{
    public class AnimeLayer
    {
        public static string BODY = "Body";
        public static string HAND = "Hand";
        public static string ONEHAND = "OneHand";
    }
}
