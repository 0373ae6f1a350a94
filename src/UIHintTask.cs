/*
 * Scrolls the current task description left across the screen once and then hides it. Start
 * flattens the passenger or battle task description into a single line. Update moves it by
 * descriptionMoveSpeed units per second until x falls below minPos. reset shows the banner again
 * and puts the text back at its start.
 */
using UnityEngine;

public class UIHintTask : MonoBehaviour {
	public float descriptionMoveSpeed;
	public GUIText description;
	
	private Vector3 originPos;
	public float minPos;
	
	public static UIHintTask instance;
	
	public bool isHintTask = true;
	
	void Awake () {
		instance = this;
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	void Start () {
		isHintTask = true;
		// Saved so reset can return the text here.
		originPos = description.transform.position;
		string str = string.Empty;
		string des = string.Empty;
		if(TaskData.isPassengerTask)
			des = TaskData.passengerTask[TaskData.currentPassengerTask].description;
		else
			des = TaskData.battleTask[TaskData.currentBattleTask].description;
		// Each line break becomes a space, so "Fly\nLand" becomes "Fly Land " with a trailing
		// space.
		string[] lines = des.Split('\n');
		for(int i=0;i<lines.Length;i++)
		{
			str += lines[i] + " ";
		}
		description.text = str;
	}
	
	void Update () {
		descriptionMoveLeft();
	}
	
	public void descriptionMoveLeft()
	{
		float posx = description.transform.position.x;
		posx -= Time.deltaTime*descriptionMoveSpeed;
		description.transform.position = new Vector3(posx,description.transform.position.y,description.transform.position.z);
		if(description.transform.position.x < minPos)
		{
			// Cleared when the scroll finishes, so isHintTask tells whether the banner is still
			// running.
			isHintTask = false;
			hide();
		}
	}
	
	public void reset()
	{
		show();
		description.transform.position = originPos;
	}
	
	public void hide(){
		gameObject.SetActiveRecursively(false);
	}
	
	public void show()
	{
		isHintTask = true;
		gameObject.SetActiveRecursively(true);
	}
}
