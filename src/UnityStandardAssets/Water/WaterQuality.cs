using UnityEngine;

namespace UnityStandardAssets.Water
{
	/// <summary>
	/// These enums are here rather than inside of the class to
	/// give them namespacing, so you can easily access each enum 
	/// across all of the scripts.
	/// 
	/// You access each enum with EnumName.SubEnum
	/// </summary>
	public enum WaterQuality
	{
		/// <summary>
		/// Values match the global WaterQuality, so a cast between the two keeps the same level.
		/// </summary>
		High = 2,
		Medium = 1,
		Low = 0,
	}
}
