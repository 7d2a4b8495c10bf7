/*
 * Lets the player aim at whatever the mouse ray hits and change the time scale of eight named
 * Chronos clocks by clicking objects with matching tags. Each frame, Update turns this object
 * toward the hit point and stretches a LineRenderer from the child "Point" to it. A left click
 * rewinds the clicked object's clock and a right click freezes it. InvokeRepeating handlers count
 * per-clock counters down once a second and then restore the clock's scale to 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Lean;
using Chronos;
public class Weapon : MonoBehaviour {

	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Static, so every Weapon shares it; Update only aims and takes clicks while it is true.
	/// </summary>
	public static bool normal = true;

	/// <summary>
	/// Freeze length counter shared by all clocks: each right click adds 1, and nothing here lowers
	/// it, so each freeze is longer than the previous one.
	/// </summary>
	public static float future = 1;
	public static float i_future = 2;
	/// <summary>
	/// Rewind strength: each left click adds 1, and the Wait coroutine takes that 1 back after past
	/// seconds, so past returns to 1 once every rewind has timed out.
	/// </summary>
	public static float past = 1;
	/// <summary>
	/// Per-clock rewind counters for Wait01 to Wait08, copied from past when the component is
	/// created and again on each left click.
	/// </summary>
	private float p01 = past;
	private float p02 = past;
	private float p03 = past;
	private float p04 = past;
	private float p05 = past;
	private float p06 = past;
	private float p07 = past;
	private float p08 = past;

	/// <summary>
	/// Per-clock freeze counters for Wait1 to Wait8, set to floor(future) on each right click.
	/// </summary>
	private float f01 = future;
	private float f02 = future;
	private float f03 = future;
	private float f04 = future;
	private float f05 = future;
	private float f06 = future;
	private float f07 = future;
	private float f08 = future;

	Transform m_Transform;
	Transform m_Point;

	List<ParticleSystem> Blueclones = new List<ParticleSystem>();
	public ParticleSystem m_bluep;
	List<ParticleSystem> Greenclones = new List<ParticleSystem>();
	public ParticleSystem m_greenp;

	public Color none = new Color(0.000f, 0.000f, 0.000f, 0.000f);
	public Color greenBlue = new Color(0f, 246f/255f, 1f, 1f);

	LineRenderer m_LineRenderer;
	AudioSource m_sound;
	AudioSource m_sound1;

	public GameObject model;

	/// <summary>
	/// Statics outlive a scene, so normal and past are reset here. The component needs at least two
	/// AudioSource components, shots and a muted one for Explosion. It also needs a child "Point"
	/// with a LineRenderer, which starts transparent.
	/// </summary>
	void Start(){

		normal = true;
		past = 1;

		AudioSource[] sounds = gameObject.GetComponents<AudioSource>();
		m_sound = sounds[0];
		m_sound.volume = 0.3f;
		m_sound1 = sounds[1];
		m_sound1.mute = true;

		m_Transform = gameObject.GetComponent<Transform>();
		m_Point = m_Transform.FindChild("Point");
		m_LineRenderer = m_Point.gameObject.GetComponent<LineRenderer>();
		m_LineRenderer.SetColors(none, none);

	}
	
	/// <summary>
	/// Plays the shot sound and spawns a pooled green burst at the muzzle, returning it to the pool
	/// after 1.2 seconds; sound1 does the same in blue.
	/// </summary>
	IEnumerator sound0(){
		m_sound.Play();

		ParticleSystem clone = LeanPool.Spawn(m_greenp, m_Point.GetComponent<Transform>().position, m_Point.GetComponent<Transform>().rotation);
		Greenclones.Add(clone);

		yield return new WaitForSeconds(1.2f);

		Greenclones.Remove(clone);
		LeanPool.Despawn(clone);
	}
	
	IEnumerator sound1(){
		m_sound.Play();

		ParticleSystem clone = LeanPool.Spawn(m_bluep, m_Point.GetComponent<Transform>().position, m_Point.GetComponent<Transform>().rotation);
		Blueclones.Add(clone);
		
		yield return new WaitForSeconds(1.2f);
		
		Blueclones.Remove(clone);
		LeanPool.Despawn(clone);
	}
	
	/// <summary>
	/// The wait length is read when the coroutine starts: with past at 2 it waits 2 seconds, then
	/// drops past to 1.
	/// </summary>
	IEnumerator Wait (){

			yield return new WaitForSeconds(past);
			past -= 1;
		
	}
	
	/// <summary>
	/// Runs once a second after a left click on an "Aim" object. While p01 is nonzero, it runs the
	/// "Enemies" clock backward at speed p01 and lowers p01 by 1; after that, every call sets the
	/// scale to 1. With p01 = 2, the scale goes -2, then -1, then 1. Wait02 to Wait08 do the same
	/// with their own counters and clocks.
	/// </summary>
	public void Wait01 () {
		Clock g = Timekeeper.instance.Clock("Enemies");
		if(p01 == 0){
			g.localTimeScale = 1;
		}else{
			g.localTimeScale = - p01; 
			p01 -= 1;
		}
	}
	public void Wait02 () {
		Clock g = Timekeeper.instance.Clock("Wind");
		if(p02 == 0){
			g.localTimeScale = 1;
		}else{
			g.localTimeScale = - p02; 
			p02 -= 1;
		}
	}
	public void Wait03 () {
		Clock g = Timekeeper.instance.Clock("Convey");
		if(p03 == 0){
			g.localTimeScale = 1;
		}else{
			g.localTimeScale = - p03; 
			p03 -= 1;
		}
	}public void Wait04 () {
		Clock g = Timekeeper.instance.Clock("Water");
		if(p04 == 0){
			g.localTimeScale = 1;
		}else{
			g.localTimeScale = - p04; 
			p04 -= 1;
		}
	}
	public void Wait05 () {
		Clock g = Timekeeper.instance.Clock("TimeBomb");
		if(p05 == 0){
			g.localTimeScale = 1;
		}else{
			g.localTimeScale = - p05; 
			p05 -= 1;
		}
	}
	public void Wait06 () {
		Clock g = Timekeeper.instance.Clock("LiftBox");
		if(p06 == 0){
			g.localTimeScale = 1;
		}else{
			g.localTimeScale = - p06; 
			p06 -= 1;
		}
	}
	public void Wait07 () {
		Clock g = Timekeeper.instance.Clock("Robot");
		if(p07 == 0){
			g.localTimeScale = 1;
		}else{
			g.localTimeScale = - p07; 
			p07 -= 1;
		}
	}public void Wait08 () {
		Clock g = Timekeeper.instance.Clock("BoxWall");
		if(p08 == 0){
			g.localTimeScale = 1;
		}else{
			g.localTimeScale = - p08; 
			p08 -= 1;
		}
	}

	/// <summary>
	/// Plays the unmuted second sound only after the first second of play, and flashes the line red
	/// for half a second.
	/// </summary>
	IEnumerator Explosion(){

		if(Time.time > 1){
			m_sound1.mute = false;
			m_sound1.Play();
		}	
		m_LineRenderer.SetColors(Color.red, Color.red);
		yield return new WaitForSeconds(0.5f);
		m_LineRenderer.SetColors(none, none);
	}


	/// <summary>
	/// Runs once a second after a right click froze the "Enemies" clock at scale 0. With f01 = 2,
	/// the calls leave 1, 0 and -1, and the fourth call, three seconds in, restores scale 1. Wait2
	/// to Wait8 do the same for their own clocks.
	/// </summary>
	public void Wait1 () {
			Clock g = Timekeeper.instance.Clock("Enemies");
			if(f01 < 0){
				g.localTimeScale = 1;
			}else{
				f01 -= 1;
			}

	}public void Wait2 () {
			Clock g = Timekeeper.instance.Clock("Wind");
			if(f02 < 0){
				g.localTimeScale = 1;
			}else{
				f02 -= 1;
			}
	}public void Wait3 () {
			Clock g = Timekeeper.instance.Clock("Convey");
			if(f03 < 0){
				g.localTimeScale = 1;
			}else{
				f03 -= 1;
			}
	}public void Wait4 () {
			Clock g = Timekeeper.instance.Clock("Water");
			if(f04 < 0){
				g.localTimeScale = 1;
			}else{
				f04 -= 1;
			}
	}
	public void Wait5 () {
			Clock g = Timekeeper.instance.Clock("TimeBomb");
			if(f05 < 0){
				g.localTimeScale = 1;
			}else{
				f05 -= 1;
			}
	}
	public void Wait6 () {
			Clock g = Timekeeper.instance.Clock("LiftBox");
			if(f06 < 0){
				g.localTimeScale = 1;
			}else{
				f06 -= 1;
			}
	}
	public void Wait7 () {
			Clock g = Timekeeper.instance.Clock("Robot");
			if(f07 < 0){
				g.localTimeScale = 1;
			}else{
				f07 -= 1;
			}
	}
	public void Wait8 () {
			Clock g = Timekeeper.instance.Clock("BoxWall");
			if(f08 < 0){
				g.localTimeScale = 1;
			}else{
				f08 -= 1;
			}
	}

	/// <summary>
	/// Does nothing on a frame where the mouse ray hits no collider or normal is false.
	/// </summary>
	void Update () {

		Clock enemies = Timekeeper.instance.Clock("Enemies");
		Clock wind = Timekeeper.instance.Clock("Wind");
		Clock convey = Timekeeper.instance.Clock("Convey");
		Clock water = Timekeeper.instance.Clock("Water");
		Clock timeBomb = Timekeeper.instance.Clock("TimeBomb");
		Clock liftBox = Timekeeper.instance.Clock("LiftBox");
		Clock robot = Timekeeper.instance.Clock("Robot");
		Clock boxWall = Timekeeper.instance.Clock("BoxWall");
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit)){
			if (normal){
				m_Transform.LookAt(hit.point);
				Debug.DrawLine(m_Point.position, hit.point, Color.red);
				m_LineRenderer.SetPosition(0, m_Point.position);
				m_LineRenderer.SetPosition(1, hit.point);


				// A left click on "Aim" rewinds "Enemies"; each tag below follows the same pattern
				// with its own counter, handler pair and clock.
				if(hit.collider.tag == "Aim" && Input.GetMouseButtonDown(0)){
					
					// Both handlers are cancelled first so only one countdown drives the clock.
					// Otherwise a leftover freeze handler could reset the scale mid-rewind, or two
					// rewind handlers would count down twice per second.
					CancelInvoke("Wait01");
					CancelInvoke("Wait1");
					
					// With past at 1, the first click rewinds at speed 2. A second click within
					// two seconds raises past to 3, giving speeds 3, 2, 1.
					past += 1;
					p01 = past;
					enemies.localTimeScale = - p01;
					// A delay of 0 runs Wait01 at once and then every second.
					InvokeRepeating("Wait01", 0, 1);
					StartCoroutine(Wait());
				}else if(hit.collider.tag == "Aim" && Input.GetMouseButtonDown(1)){
					
					CancelInvoke("Wait01");
					CancelInvoke("Wait1");
					
					// The first right click raises future to 2, giving a three-second freeze.
					i_future += 1;
					future += 1;
					enemies.localTimeScale = 0;
					f01 = Mathf.Floor(future);
					InvokeRepeating("Wait1", 0, 1);
				}
				
				if(hit.collider.tag == "Wind" && Input.GetMouseButtonDown(0)){
					
					CancelInvoke("Wait2");
					CancelInvoke("Wait02");
					
					past += 1;
					p02 = past;
					wind.localTimeScale = - p02;
					InvokeRepeating("Wait02", 0, 1);
					StartCoroutine(Wait());
				}else if(hit.collider.tag == "Wind" && Input.GetMouseButtonDown(1)){
					
					CancelInvoke("Wait2");
					CancelInvoke("Wait02");
					
					i_future += 1;
					future += 1;
					wind.localTimeScale = 0;
					f02 = Mathf.Floor(future);
					InvokeRepeating("Wait2", 0, 1);
				}
				
				if(hit.collider.tag == "Convey" && Input.GetMouseButtonDown(0)){
					
					CancelInvoke("Wait3");
					CancelInvoke("Wait03");
					
					past += 1;
					p03 = past;
					convey.localTimeScale = - p03;
					InvokeRepeating("Wait03", 0, 1);
					StartCoroutine(Wait());
				}else if(hit.collider.tag == "Convey" && Input.GetMouseButtonDown(1)){
					
					CancelInvoke("Wait3");
					CancelInvoke("Wait03");
					
					i_future += 1;
					future += 1;
					convey.localTimeScale = 0;
					f03 = Mathf.Floor(future);
					InvokeRepeating("Wait3", 0, 1);
				}
				
				if(hit.collider.tag == "Water" && Input.GetMouseButtonDown(0)){
					
					CancelInvoke("Wait4");
					CancelInvoke("Wait04");
					
					past += 1;
					p04 = past;
					water.localTimeScale = - p04;
					InvokeRepeating("Wait04", 0, 1);
					StartCoroutine(Wait());
				}else if(hit.collider.tag == "Water" && Input.GetMouseButtonDown(1)){
					
					CancelInvoke("Wait4");
					CancelInvoke("Wait04");
					
					i_future += 1;
					future += 1;
					water.localTimeScale = 0;
					f04 = Mathf.Floor(future);
					InvokeRepeating("Wait4", 0, 1);
				}
				
				if(hit.collider.tag == "TimeBomb" && Input.GetMouseButtonDown(0)){
					
					CancelInvoke("Wait5");
					CancelInvoke("Wait05");
					
					past += 1;
					p05 = past;
					timeBomb.localTimeScale = - p05;
					InvokeRepeating("Wait05", 0, 1);
					StartCoroutine(Wait());
				}else if(hit.collider.tag == "TimeBomb" && Input.GetMouseButtonDown(1)){
					
					CancelInvoke("Wait5");
					CancelInvoke("Wait05");
					
					i_future += 1;
					future += 1;
					timeBomb.localTimeScale = 0;
					f05 = Mathf.Floor(future);
					InvokeRepeating("Wait5", 0, 1);
				}
				
				if(hit.collider.tag == "LiftBox" && Input.GetMouseButtonDown(0)){
					
					CancelInvoke("Wait6");
					CancelInvoke("Wait06");
					
					past += 1;
					p06 = past;
					liftBox.localTimeScale = - p06;
					InvokeRepeating("Wait06", 0, 1);
					StartCoroutine(Wait());
				}else if(hit.collider.tag == "LiftBox" && Input.GetMouseButtonDown(1)){
					
					CancelInvoke("Wait6");
					CancelInvoke("Wait06");
					
					i_future += 1;
					future += 1;
					liftBox.localTimeScale = 0;
					f06 = Mathf.Floor(future);
					InvokeRepeating("Wait6", 0, 1);
				}
				
				if(hit.collider.tag == "Robot" && Input.GetMouseButtonDown(0)){
					
					CancelInvoke("Wait7");
					CancelInvoke("Wait07");
					
					past += 1;
					p07 = past;
					robot.localTimeScale = - p07;
					InvokeRepeating("Wait07", 0, 1);
					StartCoroutine(Wait());
				}else if(hit.collider.tag == "Robot" && Input.GetMouseButtonDown(1)){
					
					CancelInvoke("Wait7");
					CancelInvoke("Wait07");
					
					i_future += 1;
					future += 1;
					robot.localTimeScale = 0;
					f07 = Mathf.Floor(future);
					InvokeRepeating("Wait7", 0, 1);
				}
				
				if(hit.collider.tag == "BoxWall" && Input.GetMouseButtonDown(0)){
					
					CancelInvoke("Wait8");
					CancelInvoke("Wait08");
					
					past += 1;
					p08 = past;
					boxWall.localTimeScale = - p08;
					InvokeRepeating("Wait08", 0, 1);
					StartCoroutine(Wait());
				}else if(hit.collider.tag == "BoxWall" && Input.GetMouseButtonDown(1)){
					
					CancelInvoke("Wait8");
					CancelInvoke("Wait08");
					
					i_future += 1;
					future += 1;
					boxWall.localTimeScale = 0;
					f08 = Mathf.Floor(future);
					InvokeRepeating("Wait8", 0, 1);
				}
				// The burst and sound play on release whenever the ray hits anything, whatever tag
				// is under the cursor.
				if(Input.GetMouseButtonUp(0)){
					StartCoroutine("sound0");
				}else if(Input.GetMouseButtonUp(1)){
					StartCoroutine("sound1");
				}

			}
		}
	}
}
