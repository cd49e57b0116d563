using UnityEngine;

/// <summary>
/// The shotgun's stock of shells; an ammo pickup adds MyEnum.ItemValue.mag magazines of bulletPerMag shells.
/// </summary>
public class WeaponInfoShotgun : MonoBehaviour {
	public int totalBullet;
	public int bulletPerMag = 30;

	public void AddBulet() {
		totalBullet += (int)MyEnum.ItemValue.mag * bulletPerMag;
		StaticClass.totalBulletToSave = totalBullet;
	}
}
