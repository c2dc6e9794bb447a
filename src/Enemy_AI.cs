/*
 * Drives one enemy through a state machine of mode (happy or aggressive), type (attacking or
 * non-attacking) and status, all advanced in Update. The player coming within alert_Threshold, or
 * a non-fatal hit through ApplyDamage, calls alert_Enemy, which makes the enemy aggressive either
 * at once or through a delayed Invoke. Attacking enemies then loop through chase, bite, fake chase
 * to a random NavMesh point, and chase again; non-attacking ones run to a random point and later
 * calm back to patrol. Each frame ends by handing current_Target and speed to the NavMeshAgent,
 * and death stops the agent, pays out death_score and destroys the object.
 */
using UnityEngine;

public class Enemy_AI : MonoBehaviour {

	public  enum enemyMode {none,happy, aggressive } // none means not chasing the player 
	private float speed ;
	public float health;
	public float anger_Threshold ;
	[HideInInspector]
	public float damgae_per_Bullet;
	/// <summary>
	/// Amount taken off the player's health bar each time a bite begins in Update.
	/// </summary>
	public float damgae_per_hit ;
	public float attacking_Dist ; // How close enemy can approch the player
	/// <summary>
	/// Copy of attacking_Dist taken in Start.
	/// </summary>
	private float basic_attacking_distance ; 
	/// <summary>
	/// basic_speed is used for patrol and calm walking, player_chase_speed while chasing the
	/// player, and fake_chase_speed for runs to random points and for the chase that follows a
	/// shot.
	/// </summary>
	public float basic_speed;
	public float player_chase_speed;
	public float fake_chase_speed;

	private Animation ref_anim;

	[HideInInspector]
	public Transform ref_default_Pt ; 
	CharacterController controller;
	/// <summary>
	/// Destination handed to the agent every frame by Move_Towards_Target; only set_Enemy_Target
	/// writes it.
	/// </summary>
	Vector3 current_Target;

	NavMeshAgent ref_agent ;
	public enemyStatus ref_enemyStatus;
	[Space]
	public enemyMode ref_enemyMode ;
	[Space]
	public enemyType ref_enemyType ;
	[Space]
	bool is_animal_attacking;
	[Space]
	public AudioClip ref_attacking_Sound ;
	public AudioClip ref_death_Sound ;
	/// <summary>
	/// True when the attack sound may play; playattacksound clears it for three seconds after each
	/// play.
	/// </summary>
	bool soundisplayed;
	[HideInInspector]
	public Transform [] ref_Petroling_POS ;
	[HideInInspector]
	public Transform [] ref_Hiding_POS ;

	[HideInInspector]
	public Transform []ref_Fake_Targets_POS ;

	public float walkRadius = 10 ; // differnct distances used by this character 
	public float alert_Threshold = 15 ; // Distance to call alert_Enemy  code 

	[HideInInspector]
	public bool can_Move = true ; 

	/// <summary>
	/// hid_Index starts at 1 and get_HidingPOS wraps it back to 1, so element 0 of ref_Hiding_POS
	/// is never returned and the array needs at least two entries.
	/// </summary>
	int pet_Index = 1 ;
	int hid_Index = 1 ;
	int fak_Index = 1 ;

	/// <summary>
	/// Blocks repeated proximity alerts; the shot path of alert_Enemy ignores it.
	/// </summary>
	private bool is_Alert;

	/// <summary>
	/// Shared by the three position pickers; a recursive retry overwrites it, which is how the
	/// retry's point reaches the outer call.
	/// </summary>
	private NavMeshHit hit;

	/// <summary>
	/// Set to this enemy's own transform in set_BasicParams, so it is not a fixed point: its
	/// position is wherever the enemy currently stands.
	/// </summary>
	private  Transform ref_defaultPOS;
	private  NavMeshPath path;

	public GameObject rotating_Object ;

	public GameObject effect_camera ;
	public GameObject ref_boold;

	private Vector3 finalPosition;
	private bool isvalidPath;

	private bool is_Died;

	private Vector3 random_Direction;
	private Vector3 direction;
	private Vector3 randomDirection;

	public enum enemyType {none,attacking,non_attacking } // none means not chasing the player
	public enum enemyStatus {
		none,
		idle,
		petroling ,
		chasing,
		attacking,
		fake_chasing,
		fake_attacking ,
		hiding,
		death,
		fake_petroling
	}

	/// <summary>
	/// Hides the blood and kill-camera objects until death; both must be assigned in the Inspector,
	/// since SetActive on them is unguarded.
	/// </summary>
	void Awake ()
	{

		ref_anim = gameObject.GetComponent<Animation>();
		ref_boold.SetActive (false);
		effect_camera.SetActive (false);
		if (ref_enemyType.Equals (enemyType.attacking)) {
			is_animal_attacking = true;
		}
		else {
			is_animal_attacking = false ; 
		}
	}
	// Use this for initialization
	void Start ()
	{
		basic_attacking_distance = attacking_Dist ;
		isvalidPath = false ; 
		soundisplayed = true;
		// Start runs after Awake, so ref_anim is already set when set_BasicParams plays walk.
		set_BasicParams ();
		// The pickers fall back to this transform, so a failed pick means staying where the enemy
		// stands.
		ref_default_Pt = transform ;
		
	}


	void set_BasicParams ()
	{
		path = new NavMeshPath ();
		ref_agent = GetComponent <NavMeshAgent> ();
		speed = basic_speed ;
		ref_anim.Play("walk");
		controller = GetComponent <CharacterController>();
		ref_defaultPOS = transform ;
	}
	/// <summary>
	/// Because ref_defaultPOS is this enemy's transform, writing its position moves the enemy
	/// itself by -30 to 29 units on x and z (integer Random.Range excludes the maximum) before
	/// returning the new spot.
	/// </summary>
	Vector3 get_defaultPOS ()
	{
		ref_defaultPOS.position = new Vector3 (
		ref_defaultPOS.position.x + Random.Range(-30,30) ,
		ref_defaultPOS.position.y  ,
		ref_defaultPOS.position.z + Random.Range(-30,30));
		Debug.Log("Called the position" + ref_defaultPOS.position);
		return ref_defaultPOS.position;
		
	}
	/// <summary>
	/// Picks a reachable NavMesh point about -50 to 49 units from the enemy on x and z, plus a
	/// sphere offset of up to walkRadius; used for fake chases and hiding runs.
	/// </summary>
	Vector3 get_FakePOS ()
	{
		random_Direction = Random.insideUnitSphere * walkRadius;
		random_Direction += new Vector3(transform.position.x  + Random.Range(-50,50) , transform.position.y, transform.position.z + Random.Range(-50,50));
		// Area mask 1 limits the sample to the first NavMesh area, searched within walkRadius of
		// the random point.
		NavMesh.SamplePosition (random_Direction, out hit, walkRadius, 1); // passing the position to out hit 
		// An infinite coordinate is taken as no sample found, and the enemy's own position is used
		// instead.
		if (hit.position.x == float.PositiveInfinity || hit.position.y == float.PositiveInfinity || hit.position.z == float.PositiveInfinity) 
		{
			hit.position = ref_default_Pt.position;
		}
		isvalidPath = false ; 
		// If CalculatePath returns false, isvalidPath stays false and the method returns
		// ref_default_Pt's position.
		if (ref_agent.CalculatePath (hit.position, path)) {
			switch (path.status) {
			case NavMeshPathStatus.PathComplete :
				 
				isvalidPath =  true ; 
				finalPosition = hit.position ;
				
				break;
				
			case NavMeshPathStatus.PathPartial :
				
				isvalidPath = false ; 
				Debug.Log ("Partial get_Fake");
				// The retry's return value is dropped, but it rewrites hit and isvalidPath, so the
				// check below returns the retry's point when it found a complete path.
				get_FakePOS ();
				
				break;
				
			case NavMeshPathStatus.PathInvalid :
				
				isvalidPath = false ; 
				Debug.Log ("Invalid get_Fake");
				get_FakePOS ();
				
				break;
			}
		}

		if (isvalidPath == true) {
			finalPosition = hit.position;
		} else {
			finalPosition = ref_default_Pt.position;
		}

		return finalPosition;
	}
	/// <summary>
	/// Picks a reachable point ahead of the player's hit point: Random.Range(20,20) always yields
	/// 20, so for a hit point at (100, y, 50) and the enemy at height 2 the centre is (120, 2, 80)
	/// before a sphere offset of up to walkRadius.
	/// </summary>
	Vector3 get_forwardPt ()
	{
		direction = Random.insideUnitSphere * walkRadius;
		direction += new Vector3(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position.x  + Random.Range(20,20) ,
		                         transform.position.y,
		                         Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position.z + 30
			                        );
		NavMesh.SamplePosition (direction, out hit, walkRadius, 1);
		if (hit.position.x == float.PositiveInfinity || hit.position.y == float.PositiveInfinity || hit.position.z == float.PositiveInfinity) 
		{
			hit.position = ref_default_Pt.position;
		}
		isvalidPath = false ; 
		if (ref_agent.CalculatePath (hit.position, path)) {
			switch (path.status) {
			case NavMeshPathStatus.PathComplete :
				
				isvalidPath =  true ; 
				finalPosition = hit.position ;
				
				break;
				
			case NavMeshPathStatus.PathPartial :
				Debug.Log ("Partial forward");
				isvalidPath = false ; 
				// Retries work as in get_FakePOS.
				get_forwardPt ();
				
				break;
				
			case NavMeshPathStatus.PathInvalid :
				
				isvalidPath = false ; 
				Debug.Log ("Invalid forward");
				get_forwardPt ();
				
				break;
			}
		}


		if (isvalidPath == true) {
			finalPosition = hit.position;
		} else {
			finalPosition = ref_default_Pt.position;
		}

		return finalPosition;
	}
	/// <summary>
	/// Picks a nearby patrol point: x shifts by -20 to 19 and z by -15 to 14 around the enemy, plus
	/// the sphere offset, then goes through the same sampling, path check and retry as get_FakePOS.
	/// </summary>
	Vector3 get_PetrolingPOS ()
	{
		randomDirection = Random.insideUnitSphere * walkRadius;
		randomDirection += new Vector3(transform.position.x  + Random.Range(-20,20) , transform.position.y, transform.position.z + Random.Range(-15,15));
		NavMesh.SamplePosition (randomDirection, out hit, walkRadius, 1); // passing the position to out hit 
		if (hit.position.x == float.PositiveInfinity || hit.position.y == float.PositiveInfinity || hit.position.z == float.PositiveInfinity) 
		{
			hit.position = ref_default_Pt.position;
		}

		isvalidPath = false ; 
		if (ref_agent.CalculatePath (hit.position, path)) {
			switch (path.status) {
			case NavMeshPathStatus.PathComplete :
				
				isvalidPath = true ; 
				finalPosition = hit.position ;
				
				break;
				
			case NavMeshPathStatus.PathPartial :
				
				isvalidPath = false ; 
				Debug.Log ("Partial get_Petroling");
				get_PetrolingPOS ();
				
				break;
				
			case NavMeshPathStatus.PathInvalid :
				
				isvalidPath = false ; 
				Debug.Log ("Invalid get_Petroling");
				get_PetrolingPOS ();
				
				break;
			}
		}

		if (isvalidPath == true) {
			finalPosition = hit.position;
		} else {
			finalPosition = ref_default_Pt.position;
		}

		return finalPosition;
	}
	Transform get_HidingPOS ()
	{
		Transform temp_Location = ref_Hiding_POS [hid_Index];
		hid_Index++ ;
		if (hid_Index >= ref_Hiding_POS.Length) {
			hid_Index = 1;
		}
		return temp_Location;
	}
	/// <summary>
	/// via_shoot is true for hits from ApplyDamage and false for the proximity check in Update.
	/// </summary>
	public void alert_Enemy (bool via_shoot)
	{
		if(is_Died)
		{
			return ; 
		}
		// A shot freezes the enemy in the hit animation: attacking types resume after 0.5 s in
		// fake_Target, others after 0.68 s in hulk_Mode.
		if (ref_enemyType.Equals (enemyType.attacking ) && via_shoot) 
		{
			can_Move = false ; 
			ref_anim.Play("hit");
			Invoke ("fake_Target",0.5f);
		}
		else if (via_shoot) 
		{
			can_Move = false ; 
			ref_anim.Play("hit");
			Invoke ("hulk_Mode",0.68f);
		}
		else 
		{
			// A proximity alert runs once, until a reset or calm-down clears is_Alert.
			if (is_Alert) 
			{
				return ; 
			}
			hulk_Mode ();
		}
		is_Alert = true ; 



	}
	/// <summary>
	/// Makes the enemy aggressive; non-attacking types also get chasing, which Update turns at once
	/// into hiding, while attacking types keep their status and Update moves them from petroling to
	/// chasing.
	/// </summary>
	void hulk_Mode ()
	{
		if (is_Died) {
			return ;
		}
		can_Move = true ; 
		ref_enemyMode = enemyMode.aggressive ; 
		if (ref_enemyType.Equals (enemyType.non_attacking)) 
		{
			ref_enemyStatus = enemyStatus.chasing ; 
		}
	}

	void reset_AttackingAnaimal ()
	{
		if (is_Died) {
			return ;
		}
		can_Move = true ; 
		ref_enemyMode = enemyMode.aggressive ; 
		ref_enemyStatus = enemyStatus.chasing ; 
		is_Alert = false ; 
	}
	void reset_nonAttackingAnaimal ()
	{
		if (is_Died) {
			return ;
		}
		ref_enemyMode = enemyMode.happy ; 
		// Idle in happy mode makes the next Update pick a fresh patrol point.
		ref_enemyStatus = enemyStatus.idle ; 
		is_Alert = false ; 
	}
	/// <summary>
	/// Update sets hiding just before calling this, so the branch runs and the enemy races to a
	/// random point; the 5 s timer is started either way and returns it to patrol.
	/// </summary>
	void Target_nonAttacking ()
	{
		if (is_Died) {
			return ;
		}

		if (ref_enemyStatus.Equals (enemyStatus.hiding )) 
		{
				 
			ref_enemyStatus = enemyStatus.fake_petroling;
			set_Enemy_Target(get_FakePOS ());
			speed = fake_chase_speed ;
			ref_anim.Play("run");
		}
		Invoke ("be_Cool_nonAttackingAnimal",5);
	}
	void be_Cool_nonAttackingAnimal ()
	{
		if (is_Died) {
			return ;
		}
		ref_enemyMode = enemyMode.happy;
		ref_enemyStatus = enemyStatus.petroling;
		speed = basic_speed ;
		ref_anim.Play("walk");
		is_Alert = false ; 


	}
	/// <summary>
	/// Same run as in Target_nonAttacking but at basic_speed and with no calm-down timer.
	/// </summary>
	void fake_Target_nonAttacking ()
	{
		if (is_Died) {
			return ;
		}

		if (ref_enemyStatus.Equals (enemyStatus.hiding )) 
		{
			ref_enemyStatus = enemyStatus.fake_petroling;
			set_Enemy_Target(get_FakePOS ());
			speed = basic_speed ;
			ref_anim.Play("walk");
		}
	}
	/// <summary>
	/// Ends a bite or a shot reaction: from attacking, the enemy runs to a random point at
	/// fake_chase_speed; in any other live status it chases the player's hit point instead.
	/// </summary>
	void fake_Target ()
	{
		if (is_Died) {
			return ;
		}

		can_Move = true ; 
		ref_anim.Play("run");
		if (ref_enemyStatus.Equals (enemyStatus.attacking)) 
		{
			ref_enemyStatus = enemyStatus.fake_chasing;
			ref_agent.Resume () ; 
			set_Enemy_Target(get_FakePOS ());
			speed = fake_chase_speed ;
		} 
		else if(ref_enemyStatus.Equals (enemyStatus.death)) 
		{
		}
		else 
		{
			speed = fake_chase_speed ;
			ref_enemyMode = enemyMode.aggressive ;
			ref_enemyStatus = enemyStatus.chasing;
			set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
		}
	}
	/// <summary>
	/// Reached when a fake chase arrives, and turns the enemy back on the player at
	/// player_chase_speed.
	/// </summary>
	void chase_target_Again ()
	{
		if (is_Died) {
			return ;
		}
		can_Move = true ; 
		ref_agent.Resume () ; 
		ref_anim.Play("run");
		if (ref_enemyStatus.Equals (enemyStatus.fake_attacking)) 
		{
			speed = player_chase_speed ;
			ref_enemyStatus = enemyStatus.chasing;
			set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
		}

	}
	/// <summary>
	/// Runs 4.5 s after the kill, before the 5 s Destroy in emeyDied would cancel it; setting
	/// effect to 1 keeps the kill-camera block in Update from firing on later deaths.
	/// </summary>
	void changeThem()
	{
		if (PlayerPrefs.GetInt("effect",0) == 0) {
			PlayerPrefs.SetInt("effect",1) ;
			Singleton<Game_Controller>.Instance.ref_gpButtonsHandler.ref_Black_Image.SetActive (true);
			Singleton<Game_Controller>.Instance.ref_gpButtonsHandler.car_Camera.SetActive (true);
			Singleton<Game_Controller>.Instance.ref_gpButtonsHandler.Active_Shooter();
		}
	}
	float dist = float.PositiveInfinity ;
	// Update is called once per frame
	void Update () {
		// Fires only while effect and resetstate are both 0 in PlayerPrefs; resetstate is set to 1
		// at once, so it runs for one death, and it sits before the is_Died return so the dead
		// enemy still reaches it.
		if (ref_enemyStatus.Equals (enemyStatus.death) && PlayerPrefs.GetInt ("effect",0) == 0 && PlayerPrefs.GetInt ("resetstate",0) ==0) 
		{
			effect_camera.SetActive (true);
			effect_camera.gameObject.GetComponent<Camera> ().gameObject.transform.LookAt (gameObject.transform);
			Singleton<Game_Controller>.Instance.ref_gpButtonsHandler.DeactiveAll();
			Singleton<Game_Controller>.Instance.ref_gpButtonsHandler.PlayerCar.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			Singleton<Game_Controller>.Instance.ref_UIController.weapon_Fire_UP() ;

			Singleton<Game_Controller>.Instance.ref_gpButtonsHandler.ref_player_weapon.gameObject.GetComponent<PlayerWeapons> ().enabled = true;
			PlayerPrefs.SetInt ("resetstate",1);
			Invoke ("changeThem",4.5f);
		}
		if (is_Died) {
			return ;
		}
		// While resetstate is 1, every live enemy keeps the player's car kinematic each frame.
		if (PlayerPrefs.GetInt ("resetstate",0) == 1) {
			Singleton<Game_Controller>.Instance.ref_gpButtonsHandler.PlayerCar.gameObject.GetComponent<Rigidbody>().isKinematic = true ;
		}

		// dist starts at infinity and is measured only after the level has run for one second, so
		// the alert check below waits for a measured distance.
		if (Time.timeSinceLevelLoad > 1) {
			dist = Vector3.Distance (transform.position, Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
		}
		if (dist <= alert_Threshold) {
			alert_Enemy (false);
		}
		if (ref_enemyStatus.Equals (enemyStatus.attacking)) 
		{
			if (is_Died) {
				return ;
			}
			// During the bite animation the enemy faces the player, and playattacksound limits the
			// sound to once per three seconds.
			if (ref_anim.IsPlaying("attack")) 
			{
				gameObject.transform.LookAt(Singleton<Game_Controller>.Instance.ref_Player.gameObject.transform) ;

				playattacksound();

			}
		}

		if (ref_enemyMode.Equals (enemyMode.happy)) 
		{
			if (is_Died) {
				return ;
			}
			if (ref_enemyStatus.Equals (enemyStatus.idle)) 
			{
				ref_enemyStatus = enemyStatus.petroling;
				set_Enemy_Target(get_PetrolingPOS ());
			}

			// Within 2 units of the patrol target a new one is picked.
			if (Vector3.Distance (current_Target, transform.position) < 2f) 
			{
				if (ref_enemyStatus.Equals (enemyStatus.petroling)) 
				{
					set_Enemy_Target(get_PetrolingPOS ());
				}
			}
		}
		else if (ref_enemyMode.Equals (enemyMode.aggressive) && ref_enemyType.Equals (enemyType.attacking)) 
		{
			if (is_Died) {
				return ;
			}
			// Attacking types enter the chase from patrol here, and the chase target follows the
			// player's hit point every frame.
			if (ref_enemyStatus.Equals (enemyStatus.petroling)) 
			{
				speed = player_chase_speed ;
				ref_enemyStatus = enemyStatus.chasing;
				ref_anim.Play("run");
			}
			if (ref_enemyStatus.Equals (enemyStatus.chasing)) 
			{
				set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
			}

			// Within attacking_Dist of the target a bite begins: the agent stops, the health bar
			// loses damgae_per_hit, and fake_Target runs 4 s later; reaching a fake point instead
			// sends the enemy back to the player.
			if (Vector3.Distance (current_Target, transform.position) < attacking_Dist) {
				if (ref_enemyStatus.Equals (enemyStatus.chasing)) 
				{
					ref_agent.Stop () ; 
					can_Move = false ; 
					ref_enemyStatus = enemyStatus.attacking ;
                    if (Singleton<Game_Controller>.Instance.ref_soundController != null)
                    {
                        Singleton<Game_Controller>.Instance.ref_soundController.cage_HITSound();
                    }
					ref_anim.Play("attack");
					Singleton<Game_Controller>.Instance.ref_UIController.damage_HealthBAR (damgae_per_hit);
					Invoke ("fake_Target",4f);
				} 
				else if (ref_enemyStatus.Equals (enemyStatus.fake_chasing)) 
				{
					ref_enemyStatus = enemyStatus.fake_attacking;
					Invoke ("chase_target_Again",0);
				}
				
			}
		}
		else if (ref_enemyMode.Equals (enemyMode.aggressive) && ref_enemyType.Equals (enemyType.non_attacking)) 
		{
			if (is_Died) {
				return ;
			}
			// Non-attacking types do not keep chasing: the same frame switches to hiding, and the
			// player_chase_speed set here is replaced by fake_chase_speed in Target_nonAttacking.
			if (ref_enemyStatus.Equals (enemyStatus.chasing)) 
			{
				speed = player_chase_speed ;
				Debug.Log("I AM HERE WITH CHASING STATUS");
				ref_enemyStatus = enemyStatus.hiding;
				Target_nonAttacking();
			}
				
			if (Vector3.Distance (current_Target, transform.position) < attacking_Dist)
			{
				if (ref_enemyStatus.Equals (enemyStatus.chasing)) 
				{
					ref_enemyStatus = enemyStatus.hiding;
					Invoke ("fake_Target_nonAttacking",0);

				} 
				else if (ref_enemyStatus.Equals (enemyStatus.fake_petroling)) 
				{
					// Arriving near the fake point returns the enemy to happy idle.
					reset_nonAttackingAnaimal();
				}
				
			}
		}
		if (health > 0) 
		{
			Move_Towards_Target ();
		}
	}
	void set_Enemy_Target (Vector3 ref_target)
	{
		current_Target = ref_target ;
	}
	/// <summary>
	/// SetDestination is issued again every frame, so a target changed by set_Enemy_Target takes
	/// effect on the next Update.
	/// </summary>
	void Move_Towards_Target ()
	{
		if (is_Died) {
			return ;
		}

		if (can_Move && health > 0) {
			ref_agent.speed = speed;
			ref_agent.Resume ();
			ref_agent.SetDestination (current_Target);
		} else {
			ref_agent.acceleration = 10 ; 
			ref_agent.speed = 0; 
			ref_agent.Stop ();
			can_Move = false ; 
		}
	}
	/// <summary>
	/// Example: health 30 and Damage 30 leave 0, which counts as death; Damage 20 leaves 10 and
	/// sends a shot alert.
	/// </summary>
	public void ApplyDamage (int Damage)
	{
		if (is_Died) {
			return ;

		}
		if (ref_enemyStatus.Equals (enemyStatus.death)) 
		{
			return ;
		}
		print ("shan damage is " + Damage);
		health -= Damage ;
		Debug.Log ("health is equal to " + health);

		if (health <= 0) 
		{
			emeyDied ();
		}
		else 
		{
			alert_Enemy (true);
		}

	}
	/// <summary>
	/// The 3 s cooldown starts even when no sound controller exists and nothing plays.
	/// </summary>
	void playattacksound()
	{
		if (soundisplayed) {
				if (Singleton<Game_Controller>.Instance.ref_soundController != null) 
				{
					gameObject.GetComponent<AudioSource>().PlayOneShot(ref_attacking_Sound) ;
				}
				soundisplayed = false;
				Invoke ("changestatus",3);
				}

	}
	void changestatus()
	{
		soundisplayed = true;
	}
	void emeyDied ()
	{
		// is_Died is set first, so every pending Invoke callback returns early from now on; Update
		// does too, after its first-kill block.
		is_Died = true;
		// A second call returns here, so the kill is counted and scored once.
		if (ref_enemyStatus.Equals (enemyStatus.death)) {
			return ; 
		}
		can_Move = false ; 

		ref_enemyStatus = enemyStatus.death ; 
		ref_agent.Stop ();
		ref_anim.CrossFade("death");
		ref_boold.SetActive (true);
		gameObject.GetComponent<AudioSource>().PlayOneShot(ref_death_Sound) ;
		Singleton<Game_Controller>.Instance.ref_Scene_Controller.enemie_Died();
		Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_adding_Die_Enemies++;

		// The 5 s delay leaves time for the death animation and for the Invokes still pending on
		// this object.
		Destroy (gameObject , 5 ); 

		Singleton<Game_Controller>.Instance.ref_Scene_Controller.animated_score.SetActive(true);
		Singleton<Game_Controller>.Instance.ref_Scene_Controller.animated_score.GetComponent<UnityEngine.UI.Text>().text = death_score.ToString ();
		Invoke("AddingScoreEeffect",0.8f);
	}
	public int death_score;
	/// <summary>
	/// Hides the floating score and adds death_score to the running total shown in static_score.
	/// </summary>
	void AddingScoreEeffect()
	{
		Singleton<Game_Controller>.Instance.ref_Scene_Controller.animated_score.SetActive(false);
		Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_gameplay_score += death_score;
		Singleton<Game_Controller>.Instance.ref_Scene_Controller.static_score.text = Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_gameplay_score.ToString ();
	}
}
