using UnityEngine;

/// <summary>
/// A gun's stock of rounds; an ammo pickup adds MyEnum.ItemValue.mag magazines of bulletPerMag rounds.
/// </summary>
public class WeaponInfo : MonoBehaviour {
	public int totalBullet;
	public int bulletPerMag = 30;

	public void AddBulet() {
		totalBullet += (int)MyEnum.ItemValue.mag * bulletPerMag;
		// SaveGame stores this value as the main gun's rounds.
		StaticClass.totalBulletToSave = totalBullet;
	}
}
