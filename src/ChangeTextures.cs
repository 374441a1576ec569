/*
 * Applies the saved table, paddle and puck materials once, at scene start. Start reads the
 * "table", "paddle" and "puck" integers from PlayerPrefs and uses each one as an index into the
 * matching material array. Values 0, 1 and 2 pick that element, and any other value leaves the
 * renderer's material as it was.
 */
using UnityEngine;

public class ChangeTextures : MonoBehaviour {

		
	public Transform table_texture;
	public Transform paddle_texture;
	public Transform puck_texture;

	public Texture Table_CurntT;
	public Texture paddle_CurntT;
	public Texture puck_CurntT;


		public Material[] table_mat;
		public Material[] paddle_mat;
		public Material[] puck_mat;
	
		int table_num;
		int paddle_num;
		int puck_num;
		

	void Start () {
	

		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so a first run gets element
		// 0 of each array.
		table_num = PlayerPrefs.GetInt ("table");
		paddle_num = PlayerPrefs.GetInt ("paddle");
		puck_num = PlayerPrefs.GetInt ("puck");


		if (table_num==0){
			
			table_texture.renderer.material = table_mat[0];
		}
		if (table_num==1){
			
			table_texture.renderer.material = table_mat[1];
		}
		if (table_num==2){
			
			table_texture.renderer.material = table_mat[2];
		}


		if (paddle_num == 0) {
			paddle_texture.renderer.material = paddle_mat[0];
				
		}
		if (paddle_num==1){
			paddle_texture.renderer.material = paddle_mat[1];
				
		}
		if (paddle_num == 2) {
			paddle_texture.renderer.material = paddle_mat[2];
				
		}


		if (puck_num == 0) {

				puck_texture.renderer.material = puck_mat[0];
		}

		if (puck_num == 1) {

				puck_texture.renderer.material = puck_mat[1];

		}
		if (puck_num == 2) {

				puck_texture.renderer.material = puck_mat[2];
				
		}

	}
	void Update () {
	}

}
