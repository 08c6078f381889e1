/*
 * Holds one camera configuration as plain get/set values for editing in a property grid: exposure,
 * frame rate, gain and trigger settings, image size, pixel format and binning, reference-area
 * limits, white balance, and ROI and wavelength range. No property validates its value or is
 * linked to another, so each value, such as ReferMin against ReferMax, is stored exactly as set.
 * Category strings are resource keys that GlobalizedCategoryAttribute translates once its table
 * name is set. Enum properties tagged with MyEnumConverter appear as their description text.
 */
using ImageSpec.Tools;
using LorvaTix.Models.Enums;
using System.ComponentModel;

namespace ImageSpec
{
	/// <summary>
	/// PropertySorter is the type converter for the whole class; the PropertyOrder numbers on the
	/// properties below restart within each category, e.g. ImageSetting runs 0 to 7.
	/// </summary>
	[TypeConverter(typeof(PropertySorter))]
	public class CameraProperty : GlobalizedObject
	{
		[GlobalizedCategory("Camera"), ReadOnly(false), Browsable(true)]
		public int ExposureTime
		{
			get;
			set;
		}

		[GlobalizedCategory("Camera"), ReadOnly(false), Browsable(true)]
		public double AcquisitionFrameRate
		{
			get;
			set;
		}

		/// <summary>
		/// Edited through BoolConverter; AcquisitionFrameRate is stored separately, so a rate is
		/// kept even while this is false.
		/// </summary>
		[GlobalizedCategory("Camera"), ReadOnly(false), Browsable(true), TypeConverter(typeof(BoolConverter))]
		public bool AcquisitionFrameRateEnable
		{
			get;
			set;
		}

		[GlobalizedCategory("ReferenceArea"), ReadOnly(false), Browsable(true), PropertyOrder(1)]
		public int ReferMin
		{
			get;
			set;
		}

		[GlobalizedCategory("ReferenceArea"), ReadOnly(false), Browsable(true), PropertyOrder(2)]
		public int ReferMax
		{
			get;
			set;
		}

		/// <summary>
		/// WorkMin and WorkMax reuse order values 1 and 2, the same values as ReferMin and ReferMax
		/// in this category.
		/// </summary>
		[GlobalizedCategory("ReferenceArea"), ReadOnly(false), Browsable(true), PropertyOrder(1)]
		public int WorkMin
		{
			get;
			set;
		}

		[GlobalizedCategory("ReferenceArea"), ReadOnly(false), Browsable(true), PropertyOrder(2)]
		public int WorkMax
		{
			get;
			set;
		}

		/// <summary>
		/// MyEnumConverter shows the AutoExposure member's DescriptionAttribute text, translated
		/// when possible, and maps either form of that text back to the member.
		/// </summary>
		[GlobalizedCategory("Camera"), ReadOnly(false), Browsable(true), TypeConverter(typeof(MyEnumConverter))]
		public AutoExposure ExposureAuto
		{
			get;
			set;
		}

		[GlobalizedCategory("ImageSetting"), ReadOnly(false), Browsable(true), PropertyOrder(5)]
		public int Width
		{
			get;
			set;
		}

		[GlobalizedCategory("ImageSetting"), ReadOnly(false), Browsable(true), PropertyOrder(6)]
		public int Height
		{
			get;
			set;
		}

		[GlobalizedCategory("ImageSetting"), ReadOnly(false), Browsable(true), PropertyOrder(7)]
		public int ImageHeight
		{
			get;
			set;
		}

		/// <summary>
		/// Order 0 puts this first in ImageSetting, ahead of the binning settings (1 to 4) and
		/// Width, Height and ImageHeight (5 to 7); no converter is named here, so the grid uses the
		/// default one for PixelFormatParameter.
		/// </summary>
		[GlobalizedCategory("ImageSetting"), ReadOnly(false), Browsable(true), PropertyOrder(0)]
		public PixelFormatParameter PixelFormat
		{
			get;
			set;
		}

		/// <summary>
		/// Horizontal and vertical binning each pair a BinningMode setting with its own binning
		/// enum, ordered mode first, then value.
		/// </summary>
		[GlobalizedCategory("ImageSetting"), ReadOnly(false), Browsable(true), PropertyOrder(1), TypeConverter(typeof(MyEnumConverter))]
		public BinningMode BinningHorizontalMode
		{
			get;
			set;
		}

		[GlobalizedCategory("ImageSetting"), ReadOnly(false), Browsable(true), PropertyOrder(2), TypeConverter(typeof(MyEnumConverter))]
		public BinningHorizontal BinningHorizontal
		{
			get;
			set;
		}

		[GlobalizedCategory("ImageSetting"), ReadOnly(false), Browsable(true), PropertyOrder(3), TypeConverter(typeof(MyEnumConverter))]
		public BinningMode BinningVerticalMode
		{
			get;
			set;
		}

		[GlobalizedCategory("ImageSetting"), ReadOnly(false), Browsable(true), PropertyOrder(4), TypeConverter(typeof(MyEnumConverter))]
		public BinningVertical BinningVertical
		{
			get;
			set;
		}

		[GlobalizedCategory("Camera"), ReadOnly(false), Browsable(true)]
		public float Gain
		{
			get;
			set;
		}
		/// <summary>
		/// Stored apart from the float Gain above; nothing in this class keeps the two in step.
		/// </summary>
		[GlobalizedCategory("Camera"), ReadOnly(false), Browsable(true), TypeConverter(typeof(MyEnumConverter))]
		public Gain GainEther
		{
			get;
			set;
		}

		/// <summary>
		/// Without MyEnumConverter, TriggerMode and TriggerSource are shown through the default
		/// converters of their types.
		/// </summary>
		[GlobalizedCategory("Camera"), ReadOnly(false), Browsable(true)]
		public TriggerMode TriggerMode
		{
			get;
			set;
		}

		[GlobalizedCategory("Camera"), ReadOnly(false), Browsable(true)]
		public TriggerSource TriggerSource
		{
			get;
			set;
		}

		[GlobalizedCategory("Camera"), ReadOnly(false), Browsable(true), TypeConverter(typeof(MyEnumConverter))]
        public GainAuto GainAuto
        {
			get;
			set;
		}

		[GlobalizedCategory("Camera"), ReadOnly(false), Browsable(true)]
		public int AccumulationTime
		{
			get;
			set;
		}

		/// <summary>
		/// Has no PropertyOrder, unlike the four limits in this category.
		/// </summary>
		[GlobalizedCategory("ReferenceArea"), ReadOnly(false), Browsable(true), TypeConverter(typeof(BoolConverter))]
		public bool EnableReferArea
		{
			get;
			set;
		}

		[GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true)]
		public float WhiteBalanceFactor
		{
			get;
			set;
		}

		[GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), TypeConverter(typeof(MyEnumConverter))]
		public EnumWhiteCalibMode WhiteCalibMode
		{
			get;
			set;
		}


		[GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true)]
		public int MeasureLength
		{
			get;
			set;
		}

		[GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), TypeConverter(typeof(BoolConverter))]
		public bool EnableWhiteBalance
		{
			get;
			set;
		}

		[GlobalizedCategory("Regular"), ReadOnly(false), Browsable(true), TypeConverter(typeof(BoolConverter))]
		public bool EnableLight
		{
			get;
			set;
		}

		/// <summary>
		/// The ROI settings are ordered 1 to 6, and WaveCount repeats order 6 with EndWave.
		/// </summary>
		[GlobalizedCategory("ROISetting"), ReadOnly(false), Browsable(true), TypeConverter(typeof(MyEnumConverter)), PropertyOrder(1)]
		public ROIZoneMode ROIZoneMode
		{
			get;
			set;
		}

		[GlobalizedCategory("ROISetting"), ReadOnly(false), Browsable(true), TypeConverter(typeof(MyEnumConverter)), PropertyOrder(2)]
		public ROIZone ROIZone
		{
			get;
			set;
		}
		[GlobalizedCategory("ROISetting"), ReadOnly(false), Browsable(true), PropertyOrder(3)]
		public int ROIZoneSize
		{
			get;
			set;
		}

		[GlobalizedCategory("ROISetting"), ReadOnly(false), Browsable(true), PropertyOrder(4)]
		public int ROIZoneOffset
		{
			get;
			set;
		}
		/// <summary>
		/// StartWave and EndWave are kept as strings and edited through MyStringConverter, so this
		/// class does no numeric parsing of them.
		/// </summary>
		[GlobalizedCategory("ROISetting"), ReadOnly(false), Browsable(true), PropertyOrder(5), TypeConverter(typeof(MyStringConverter))]
		public string StartWave
		{
			get;
			set;
		}

		[GlobalizedCategory("ROISetting"), ReadOnly(false), Browsable(true), PropertyOrder(6), TypeConverter(typeof(MyStringConverter))]
		public string EndWave
		{
			get;
			set;
		}

		[GlobalizedCategory("ROISetting"), ReadOnly(false), Browsable(true), PropertyOrder(6)]
		public int WaveCount
		{
			get;
			set;
		}



	}
}
