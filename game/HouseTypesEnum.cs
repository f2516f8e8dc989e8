/// <summary>
/// Three house kinds by size; their default integer values are 0, 1 and 2, in declared order.
/// </summary>
public enum HouseTypesEnum
{
	BigHouse,
	MedHouse,
	SmallHouse
}
