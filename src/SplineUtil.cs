using UnityEngine;

// Supporting classes
public class SplineUtil {

    // ClampIndex will clamp idx between 0 and len-1, for non-looping lists
    public static int ClampIndex(int idx, int len) {
        if(idx < 0)
            idx = 0;
        else if(idx > len - 1)
            idx = len - 1;
        return idx;
    } // ClampIndex

    // WrapIndex will wrap idx by modulo len, for looping lists
    public static int WrapIndex(int idx, int len) {
        if(idx < 0)
            idx = (len + (idx % len)) % len;
        else if(idx >= len - 1)
            idx = (idx % len);
        return idx;
    } // WrapIndex

    // WrapPosition will 'wrap' the value of pos based on the
    // interval [0, len] as defined by the wrap mode. Note that
    // the functionality for negative numbers is a bit different
    // than one might expect (ie, you can't use the modulo operator
    // to solve the problem, for example).
    public static float WrapPosition(BaseSpline.SplineWrapMode wrapmode,
                              float pos, float len) {

        // Each case maps pos into [0, len]; an unlisted wrap mode returns pos unchanged.
        switch(wrapmode) {
          case BaseSpline.SplineWrapMode.Loop:
            if(pos < 0) {
                // Add enough whole lengths to make pos non-negative, e.g. pos -3, len 10: eta 1,
                // giving 7.
                int eta = ((int)(-pos / len)) + 1;
                pos += (eta * len);
            }
            else if(pos >= len) {
                // Drop whole lengths, e.g. pos 25, len 10: eta 2, giving 5.
                int eta = ((int)(pos / len));
                pos -= (eta * len);
            }
            break;
          case BaseSpline.SplineWrapMode.PingPong:
            // find out how many multiples we are past
            if(pos < 0) {
                // An odd count of lengths passed means travel runs backwards, so pos is mirrored;
                // e.g. len 10, pos -3 gives 3.
                int eta = ((int)(-pos / len)) + 1;
                // if odd multiple, pos moving negative
                if(eta % 2 == 0)
                    pos += (eta * len);
                else
                    pos = len - (pos + (eta * len));
            }
            else if(pos >= len) {
                // Example: len 10, pos 13 gives eta 1 (odd), so pos becomes 10 - 3 = 7; pos 23
                // gives eta 2 (even), so 3.
                int eta = ((int)(pos / len));
                if(eta % 2 == 0)
                    pos -= (eta * len);
                else
                    pos = len - (pos - (eta * len));
            }
            break;
          case BaseSpline.SplineWrapMode.Repeat:
            if(pos < 0) {
                int eta = ((int)(-pos / len)) + 1;
                pos += (eta * len);
            }
            else if(pos >= len) {
                int eta = ((int)(pos / len));
                pos -= (eta * len);
            }
            break;
          case BaseSpline.SplineWrapMode.Once:
            // No wrapping: values outside the interval stick to its ends.
            if(pos < 0)
                pos = 0;
            else if(pos > len)
                pos = len;
            break;
        }

        return pos;
    } // WrapPosition
} // SplineUtil
