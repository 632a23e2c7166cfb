/*
 * Samples a cubic Bezier curve by distance. The constructor tabulates running chord lengths at
 * fixed parameter steps, and point turns a fraction of the length into a curve parameter through
 * that table before evaluating the curve.
 */
using UnityEngine;

public class LTBezier {
    public float length;
    private Vector3 a;
    private Vector3 aa;
    private Vector3 bb;
    private Vector3 cc;
    private float len;
    private float[] arcLengths;

	public LTBezier( Vector3 a, Vector3 b, Vector3 c, Vector3 d, float precision ){
        this.a = a;
        // These are the coefficients of the expanded form aa*t^3 + bb*t^2 + cc*t + a, which
        // bezierPoint evaluates by Horner's rule.
        aa = -a + 3f * (b - c) + d;
    	bb = 3f *(a + c) - 6f*b;
		cc = 3f * (b - a);
        len = 1.0f/precision;
        arcLengths = new float[(int)len + 1];
        arcLengths[0] = 0;

        Vector3 ct = a;
        Vector3 ctn;
        float clen = 0;
        for (int i=1; i<=len; i++){
            ctn = bezierPoint(((float)i)*precision);
            clen += (ct - ctn).magnitude;
            arcLengths[i] = clen;
            ct = ctn;
        }
        length = clen;
    }
    
    /// <summary>
    /// Binary-searches the table for the step that holds u's share of the total length, then
    /// interpolates inside that step. For example, with len 20 and a target of 5 lying between 4.8
    /// at step 7 and 5.3 at step 8, the result is (7 + 0.4) / 20 = 0.37.
    /// </summary>
    private float map( float u ){
        float targetLength = u * arcLengths[(int)len];
        int low = 0;
        int high = (int)len;
        int index = 0;
        while (low < high) {
            index = low + (((int)((high-low)/2f))|0); // | 0 == Math.floor
            if (arcLengths[index] < targetLength) {
                low = index+1;
            }
            else {
                high = index;
            }
        }
        if (arcLengths[index] > targetLength) {
            index--;
        }
        if (index<0)
            index = 0;

        return (index + (targetLength - arcLengths[index]) / (arcLengths[index+1] - arcLengths[index])) / len;
    } 

    private Vector3 bezierPoint( float t ){
        return ((aa * t + bb) * t + cc) * t + a;
    }

    public Vector3 point( float t ){
        return bezierPoint( map( t ) );
    }
}
