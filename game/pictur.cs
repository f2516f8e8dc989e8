/*
 * Attaches one randomly chosen decal prefab to this object when it starts, but only if the object
 * sits at positive z and i is nonzero. The decal is spawned at the world origin, then parented
 * here and given a fixed local pose.
 */
using UnityEngine;

[System.Serializable]
public class pictur : MonoBehaviour {

	public Transform p1;            //合成画像のPrefabs
	public Transform p2;            //正解者画像のPrefabs１
	public Transform p4;            //正解者画像のPrefabs
	public Transform p3;            //正解者画像のPrefabs２
	public Transform p5;            //メテオ撃ち込み痕のPrefabs

	/// <summary>
	/// Holds the spawned decal; stays unassigned when Start skips spawning because z is zero or
	/// negative.
	/// </summary>
	public Transform c;             //decalを格納するためのTransform

	public int i = 1;               //条件入れる為の変数

	public virtual void Start ()   //スタート関数
	{
		if(i!=0) {                  //もしiの値がゼロでなかったら以下の処理
			if(transform.position.z>0)	{           //もしオブジェクトのz座標がz>0だったら以下の処理
				// The int overload of Random.Range excludes the upper bound, so each of the five
				// branches below covers 20 values, a 20% chance each; for example, s=45 picks p2.
				int s = Random.Range(0,100);          //0~99の整数乱数をsへ代入
				if(s<20)   {                          //もしsが20未満だったら
					c = (Transform)Instantiate (p1, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));      //合成画像のPrefabsをデータからオブジェクト化
				} else if (s<40) {                    //sが20以上40未満だったら
					c = (Transform)Instantiate (p5, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));      //メテオPrefabsをデータからオブジェクト化
				} else if (s<60) {                    //sが40以上60未満だったら
					c = (Transform)Instantiate (p2, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));      //正解者画像のPrefabs１をデータからオブジェクト化
				} else if (s<80) {                    //sが60以上80未満だったら
					c = (Transform)Instantiate (p3, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));      //正解者画像のPrefabs２をデータからオブジェクト化
				} else if (s<100) {                   //sが80以上100未満だったら
					c = (Transform)Instantiate (p4, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));      //正解者画像のPrefabsをデータからオブジェクト化
				}
				// Parenting first makes the local pose set below relative to this object.
				c.parent = transform;                                          //decalの親オブジェクトを自分に
				c.transform.localPosition = new Vector3 (0, 2.3f, -0.35f);     //decalの座標を設定
				c.transform.localRotation = Quaternion.Euler (0, 180, 0);      //decalの回転を設定
				c.transform.localScale = new Vector3 (0.8f, 0.8f, 1);          //decalのScaleを設定
				i=0;                                                           //i=0にすることで繰り返し生成加算を防ぐ
				}
			}
		}

	public virtual void Update ()                //更新関数
	{
		//何も無い
		}
	
}
