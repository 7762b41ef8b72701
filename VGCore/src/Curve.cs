/*
 * A shape's path. GetCurveInfo gives its elements in order as an array of CurveElement.
 */
namespace VGCore
{
    using System;

    public interface Curve
    {
        Array GetCurveInfo();
    }
}
