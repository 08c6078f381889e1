/*
 * Holds motor settings for a property grid, all in the Regular category: enable and direction,
 * screw pitch, subdivision, step angle, several speeds, acceleration, deceleration and a sample
 * position. Every value is a plain auto-property with no range check. PropertyOrder numbers run 1
 * to 13, with MinSpeed given 6 so it ranks between StepAngle (5) and ResetSpeed (7), though it is
 * declared after NearhomeSpeed.
 */
using ImageSpec.Tools;
using System.ComponentModel;

namespace ImageSpec
{
    [TypeConverter(typeof(PropertySorter))]
    public class MotorProperty : GlobalizedObject
    {
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(1), TypeConverter(typeof(BoolConverter))]
        public bool EnableMotor
        {
            get;
            set;
        }
        /// <summary>
        /// Stored as a bool but edited through DirectionConverter instead of BoolConverter.
        /// </summary>
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(2), TypeConverter(typeof(DirectionConverter))]
        public bool Direction
        {
            get;
            set;
        }

        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(3)]
        public int ScrewsPitch
        {
            get;
            set;
        }

        /// <summary>
        /// Edited as the Subdivision member's description text via MyEnumConverter.
        /// </summary>
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(4), TypeConverter(typeof(MyEnumConverter))]
        public Subdivision Subdivision
        {
            get;
            set;
        }


        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(5)]
        public float StepAngle
        {
            get;
            set;
        }

        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(7)]
        public int ResetSpeed
        {
            get;
            set;
        }

        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(8)]
        public int TargetSpeed
        {
            get;
            set;
        }
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(9)]
        public int GohomeSpeed
        {
            get;
            set;
        }
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(10)]
        public int NearhomeSpeed
        {
            get;
            set;
        }

        /// <summary>
        /// The only property here with an initializer: a new instance starts at 16, while every
        /// other property starts at its type's default, such as 0 or false.
        /// </summary>
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(6)]
        public int MinSpeed { get; set; } = 16;






        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(11)]
        public int Acceleration
        {
            get;
            set;
        }
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(12)]
        public int Deceleration
        {
            get;
            set;
        }
        /// <summary>
        /// A float, unlike the integer speeds and rates around it.
        /// </summary>
        [GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), PropertyOrder(13)]
        public float PutSamplePos
        {
            get;
            set;
        }
    }
}
