/*
 * Moves a dropped goods object each frame. It drifts horizontally at originSpeed along
 * speedDirection (x to world x, y to world z) while falling at downSpeed, and is deactivated once
 * its height would go below 0.
 */
using UnityEngine;

public class GoodsMove : MonoBehaviour
{
    public float originSpeed;//初始水平速度
    public Vector2 speedDirection;//移动方向
    public float downSpeed = 50f;
    
    private float tempx;
    private float tempz;
    private float tempy;
    public void setPos(Vector3 pos)
    {
        transform.position = pos;
    }


    void Update()
    {
        tempx = transform.position.x;
        tempz = transform.position.z;
        tempx += originSpeed * speedDirection.x * Time.deltaTime;
        tempz += originSpeed * speedDirection.y * Time.deltaTime;
        tempy = transform.position.y;
        tempy -= downSpeed * Time.deltaTime;
        if (tempy < 0)
        {
            gameObject.SetActiveRecursively(false);
        }
        // Once every goal is reached, the horizontal drift stops and the goods only fall.
        if (GoalController.hasGotGoalNum == GoalController.goalNum)
        {
            transform.position = new Vector3(transform.position.x, tempy, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(tempx, tempy, tempz);
        }
    }
}
