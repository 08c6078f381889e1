/*
 * Holds a smaller set of motor settings in the Regular category, ordered 0 to 4. Acceleration,
 * deceleration and the two speeds are floats here rather than the integers used in MotorProperty,
 * while ScrewsPitch stays an integer. Every value is stored as set, without range checks or links
 * between properties.
 */
using ImageSpec.Tools;
using System.ComponentModel;

namespace ImageSpec
{
    [TypeConverter(typeof(PropertySorter))]
    public class MotorProperty2 : GlobalizedObject
    {
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(0)]
        public float Acceleration
        {
            get;
            set;
        }
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(1)]
        public float Deceleration
        {
            get;
            set;
        }
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(2)]
        public float ResetSpeed
        {
            get;
            set;
        }
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(3)]
        public float TargetSpeed
        {
            get;
            set;
        }
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(4)]
        public int ScrewsPitch
        {
            get;
            set;
        }
    }
}
