using UnityEngine;

namespace GoogleMobileAds.Api
{
	//google ads banner ad position
	/// <summary>
	/// The values are explicit, so reordering members keeps each number.
	/// </summary>
	public enum AdPosition
	{
		Top = 0,
		Bottom = 1
	}

	//google ads gender for targeting
	public enum Gender
	{
		Unknown = 0,
		Male = 1,
		Female = 2
	}
}
