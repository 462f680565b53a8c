using UnityEngine;

/// <summary>
/// These enums are here rather than inside of the class to
/// give them namespacing, so you can easily access each enum 
/// across all of the scripts.
/// 
/// You access each enum with EnumName.SubEnum
/// </summary>
public enum PlayerPosition
{
	/// <summary>
	/// Values run from 0 to 19, one less than each name's number, so casting a slot index needs
	/// that offset.
	/// </summary>
	Position1 = 0,
	Position2 = 1,
	Position3 = 2,
	Position4 = 3,
	Position5 = 4,
	Position6 = 5,
	Position7 = 6,
	Position8 = 7,
	Position9 = 8,
	Position10 = 9,
	Position11 = 10,
	Position12 = 11,
	Position13 = 12,
	Position14 = 13,
	Position15 = 14,
	Position16 = 15,
	Position17 = 16,
	Position18 = 17,
	Position19 = 18,
	Position20 = 19,
}

/// <summary>
/// Values grow with quality, so a higher number always means higher quality.
/// </summary>
public enum WaterQuality
{
	High = 2,
	Medium = 1,
	Low = 0,
}
