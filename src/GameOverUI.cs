using UnityEngine;

/// <summary>
/// This BaseUI manages the whole set of buttons and their functions through out the game. 
/// </summary> 
public class GameOverUI : BaseUI
{
				// Use this for initialization
				void Start ()
				{
				
				}
				#region BUTTONS

				#endregion           
				// Update is called once per frame
				void FixedUpdate ()
				{

				}

}
