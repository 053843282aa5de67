/*
 * Fades a GUI texture overlay that Start sets to half alpha. In play it fades to zero and then
 * disables itself, while gameOverFlash restores half alpha, shows the game-over text and stops the
 * fade near 0.35. With no Player object it stops near 0.25.
 */
using UnityEngine;

[System.Serializable]
public class flasher : MonoBehaviour {
	public flasher()
	{
	}

	public virtual void Start () {
		player = GameObject.Find("Player");
		// A missing Player object sends Update down the else branch, where the overlay only dims
		// to about 0.25.
		if (player == null) isMenu = true;
		
		Color color = this.guiTexture.color;
		color.a = 0.5f;
		this.guiTexture.color = color;
	}

	public virtual void Update () {
		if (!isMenu)
		{
			if (this.guiTexture.color.a > 0 && !gameOver)
			{
				Color color = this.guiTexture.color;
				// At half a unit per second, a fade from 0.5 to zero takes about one second.
				color.a -= Time.deltaTime / 2;
				this.guiTexture.color = color;
			}
			
			if (this.guiTexture.color.a > 0.35f && gameOver)
			{
				Color color = this.guiTexture.color;
				color.a -= Time.deltaTime / 2;
				this.guiTexture.color = color;
			}
			
			if (this.guiTexture.color.a <= 0 && this.guiTexture.enabled && !gameOver)
			{
				this.guiTexture.enabled = false;
			}
			
			if (this.guiTexture.color.a > 0 && !this.guiTexture.enabled && !gameOver)
			{
				this.guiTexture.enabled = true;
			}
		}
		
		else if (this.guiTexture.color.a > 0.25f)
		{
			Color color = this.guiTexture.color;
			color.a -= Time.deltaTime / 2;
			this.guiTexture.color = color;
		}
	}

	public virtual void gameOverFlash () {
		Color color = this.guiTexture.color;
		color.a = 0.5f;
		this.guiTexture.color = color;
		this.guiTexture.enabled = true;
		gameOver = true;
		Vector3 position = this.transform.position;
		position.z = 0;
		this.transform.position = position;
		gameOverText.SetActive(true);
	}

	public virtual void Main () {
	}

	public GameObject gameOverText;
	private bool gameOver;
	private GameObject player;
	private bool isMenu;
}
