/// <summary>
/// These enums are here rather than inside of the class to
/// give them namespacing, so you can easily access each enum 
/// across all of the scripts.
/// 
/// You access each enum with EnumName.SubEnum
/// </summary>
[System.Serializable]
public enum WaterType
{
	/// <summary>
	/// Explicit values keep a saved serialized choice tied to the same style when members are
	/// reordered.
	/// </summary>
	Normal = 0,
	Ice = 1,
	Dark = 2,
	Islands = 3
}
