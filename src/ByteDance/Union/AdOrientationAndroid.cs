/*
 * Extension method that maps AdOrientation to the integer code passed to Android: Vertical gives
 * 1, Horizontal gives 2, and any other value throws NotSupportedException.
 */
using System;

namespace ByteDance.Union
{
    internal static class AdOrientationAndroid
    {
        public static int ToAndroid(this AdOrientation orientation)
        {
            switch (orientation)
            {
                case AdOrientation.Vertical:
                    return 1;
                case AdOrientation.Horizontal:
                    return 2;
            }

            throw new NotSupportedException(String.Format("Unknown AdOrientation: {0}", orientation));
        }
    }
}
