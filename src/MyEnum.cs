/*
 * Groups named integer constants as nested enums inside a plain class, with each member's number
 * set explicitly.
 */
using UnityEngine;

public class MyEnum 
{	
	
	public enum Edamage 
	{
        x1 = 10,
        x2 = 20,
        x3 = 30,
		x4 = 60,
		x5 = 80
    }
    public enum Sdamage 
	{
        x1 = 1,
        x2 = 2,
		x3 = 4
    }


	/// <summary>
	/// grenade and mag both have the value 1, so they compare equal and cast to the same int.
	/// </summary>
	public enum ItemValue 
	{
		health = 120,
		grenade = 1,
		mag = 1
	}
	public enum PercentItemDrop 
	{
		percent = 100,
		percentOre = 10
	}

	public enum PercentItemBossDrop 
	{
		percent = 5
	}


	public enum HealthIncreaseByLevel 
	{
		health = 600,
		ratio = 80
	}

}
