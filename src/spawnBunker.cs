/*
 * Spawns the bunker prefab once, at the first child's position, when an object tagged Player
 * enters.
 */
using UnityEngine;

// 敵のバンカーを表示するトリガー
public class spawnBunker : MonoBehaviour {

	public GameObject bunker;				// 呼び出すオブジェクト
	Transform transform_spawn_AI;			// AIが生成する位置

	bool isFirst = true;					// 単一判定用

	// 生成位置情報の取得
	void Awake() {

		// 生成ポイントのTransform
		transform_spawn_AI = this.gameObject.transform.GetChild(0).gameObject.GetComponent<Transform>();
	}

	void OnTriggerEnter(Collider other) {		
		if ((other.gameObject.tag == "Player") && isFirst) {		// プレイヤーにあたったら
			Instantiate(bunker, transform_spawn_AI.position, Quaternion.identity);
			// The trigger stays in the scene, so this flag alone stops later entries from spawning
			// more bunkers.
			isFirst = false;						// 単一判定
		}
	}
}
