/*
 * Turns this object toward whatever the mouse ray from the main camera hits and stretches a
 * LineRenderer from its child "Point" to the hit. It has the same start-up and per-clock rewind
 * and freeze handlers as Weapon, for five Chronos clocks, but its statics are separate from
 * Weapon's. Update only aims, with no normal check and no click handling, and its coroutines flash
 * the line in colour instead of spawning particles.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Chronos;
public class Weapon00 : MonoBehaviour {
		
	Ray ray;
	RaycastHit hit;

	/// <summary>
	/// Shared by every Weapon00 and separate from Weapon's fields of the same names.
	/// </summary>
	public static float future = 1;
	public static float i_future = 2;
	public static float past = 1;
	private float p01 = past;
	private float p02 = past;
	private float p03 = past;
	private float p04 = past;
	private float p05 = past;
	
	private float f01 = future;
	private float f02 = future;
	private float f03 = future;
	private float f04 = future;
	private float f05 = future;
	
	Transform m_Transform;
	Transform m_Point;
	
	public Color none = new Color(0.000f, 0.000f, 0.000f, 0.000f);
	public Color greenBlue = new Color(0f, 246f/255f, 1f, 1f);
	
	LineRenderer m_LineRenderer;
	AudioSource m_sound;
	AudioSource m_sound1;
	
	/// <summary>
	/// Needs at least two AudioSource components and a child "Point" with a LineRenderer, which
	/// starts transparent.
	/// </summary>
	void Start(){
		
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
	/// Plays the shot sound and shows the line green for half a second; sound1 does the same in
	/// cyan-blue.
	/// </summary>
	IEnumerator sound0(){
		m_sound.Play();
		m_LineRenderer.SetColors(Color.green, Color.green);
		yield return new WaitForSeconds(0.5f);
		m_LineRenderer.SetColors(none, none);
	}
	
	
	IEnumerator sound1(){
		m_sound.Play();
		m_LineRenderer.SetColors(greenBlue, greenBlue);
		yield return new WaitForSeconds(0.5f);
		m_LineRenderer.SetColors(none, none);
	}
	
	IEnumerator Wait (){
		yield return new WaitForSeconds(past);
		past -= 1;
		
	}
	
	/// <summary>
	/// Same rewind countdown as in Weapon: the scale is -p01 each second until p01 reaches 0, then
	/// the scale is 1.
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
	/// Same freeze countdown as in Weapon: lowers f01 each second and restores scale 1 once f01 is
	/// below zero.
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
	
	void Update () {
		
		Clock enemies = Timekeeper.instance.Clock("Enemies");
		Clock wind = Timekeeper.instance.Clock("Wind");
		Clock convey = Timekeeper.instance.Clock("Convey");
		Clock water = Timekeeper.instance.Clock("Water");
		Clock timeBomb = Timekeeper.instance.Clock("TimeBomb");
		
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// When the ray hits nothing, the object keeps its last aim and the line keeps its last
		// endpoints.
		if (Physics.Raycast(ray, out hit)){
			m_Transform.LookAt(hit.point);
			Debug.DrawLine(m_Point.position, hit.point, Color.red);
			m_LineRenderer.SetPosition(0, m_Point.position);
			m_LineRenderer.SetPosition(1, hit.point);
		}
		
	}
}
