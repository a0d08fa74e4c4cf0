using UnityEngine;

/// <summary>
/// This GameController manages all the main funtionalities of the game between mainMenu and gameplay scenes.
/// </summary> 

public class GameController : Singleton<GameController> {

				public FlyingPlayerController flyPlayerControl;

				public UIManager uiManager;

				public RFPS_DamageManager rfps_demagemanager;

				public TerroristController terroristController;

				public EnemyControl_RA enemycontroll_ra;

                public PlayerController playerControl;

				public ScreenFaderSB ScreenFasder_RA;

				public UIController uiController;

				/// <summary>
				/// Read by MouseLooking every frame; false stops look input and drops its tracked
				/// touch.
				/// </summary>
				public bool canTouch;
				public int touchIndex = -1;

				// Use this for initialization
				void Awake(){
				}

				void Start(){
				}
}
