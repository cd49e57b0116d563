/*
 * Spawns every prefab in array_AI at the first child's position once an object tagged Player
 * enters; isFirst blocks repeat spawns during the one-second delay before the trigger is
 * destroyed.
 */
using UnityEngine;

// シーン内にAIを呼んでくるトリガー
public class spawnAITrigger : MonoBehaviour {

	public GameObject[] array_AI;			// 呼び出すオブジェクト
	Transform transform_spawn_AI;			// AIが生成する位置

	bool isFirst = true;					// 単一判定用

	// 生成位置情報の取得
	void Awake() {

		// 生成ポイントのTransform
		transform_spawn_AI = this.gameObject.transform.GetChild(0).gameObject.GetComponent<Transform>();
	}

	void OnTriggerEnter(Collider other) {		
		if ((other.gameObject.tag == "Player") && isFirst) {		// プレイヤーにあたったら
			for(int i = 0; i < array_AI.Length; i++){				// AIを生成する処理
				// Only index 1 gets a 45-degree X rotation; the others spawn unrotated.
				if(i != 1){
					Instantiate(array_AI[i], transform_spawn_AI.position, Quaternion.identity);
				} else {	// 車の配置位置は45度にしている
					Instantiate(array_AI[i], transform_spawn_AI.position, Quaternion.Euler(45f, 0f, 0f));
				}
			}
			isFirst = false;						// 単一判定
			Destroy(this.gameObject, 1f);			// トリガー削除
		}
	}
}
