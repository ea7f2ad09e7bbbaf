/*
 * Holds a pixel position, two integers l and k, and an RGB colour.
 */
namespace SpinWorks
{
    public class pixel_2D
    {
        public int x;
        public int y;
        public int l;
        public int k;
        public int red;
        public int green;
        public int blue;
    }
}
