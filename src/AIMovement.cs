using UnityEngine;
using UnityEngine.Events;

public class AIMovement : MonoBehaviour
{
    public float Speed = 2.0f;
    public float Radius = 2.0f;
    /// <summary>
    /// In degrees. It is read only in Start, so changing it afterwards has no effect.
    /// </summary>
    public float _startangle;

    float _angle;

    public enum AISTATE
    {
        Default,
        FlyForward,
        FlyBackward,
        FlyClockwise,
        FlyAntiClockwise,
        Halt,
    }

    public AISTATE state;
    public Vector3 Origin;
    public Rotation RotDir;
    public bool SafeZonePlane = false;

    /// <summary>
    /// Moves the centre up to 0.9 units on each axis. Start replaces Origin with the position
    /// unless SafeZonePlane is set.
    /// </summary>
    public void RandomAdjustOrigin()
    {
        Origin = new Vector3(this.transform.position.x + Random.Range(-0.9f, 0.9f), this.transform.position.y + Random.Range(-0.9f, 0.9f), 0.0f);
        _startangle = Random.Range(0.0f, 360.0f);
    }

    public void SetAIState(AISTATE cState)
    {
        state = cState;
    }

    void Start()
    {
        if(!SafeZonePlane)
            Origin = transform.position;

        _angle = (_startangle) * Mathf.Deg2Rad; // convert the angle from degrees to radians

        transform.rotation = Quaternion.AngleAxis(180, Vector3.forward); // initial rotation
    }

    void Update()
    {
        // Returning before the angle advances means a resumed flyer continues from the same point
        // on its circle.
        if (state == AISTATE.Halt)
        {
            return;
        }

        // Speed is in radians per second. At Speed 2, one full circle takes about 3.14 seconds.
        if (RotDir == Rotation.Anti_Clockwise)
        {
            _angle -= Speed * Time.deltaTime;
        }
        else
        {
            _angle += Speed * Time.deltaTime;
        } // this is the sneaky trick - add a tiny amount of movement over time


        // Sin on x and cos on y put angle 0 straight above Origin, and a growing angle turns
        // clockwise.
        var offset = new Vector2(Mathf.Sin(_angle), Mathf.Cos(_angle)) * Radius;

        if (state == AISTATE.Default)
        {
            // apply the new position with the _origin to the transform "as if" it were relative to the parent
            transform.position = (Origin.ToVec2() + offset);
        }
        else if (state == AISTATE.FlyForward)
        {
            // Adds a tenth of the circle offset every frame, not scaled by deltaTime. With Radius
            // 2 that is up to 0.2 units per frame.
            transform.position += offset.ToVec3()/10.0f;
        }
        else if(state == AISTATE.FlyBackward)
        {
            transform.position -= offset.ToVec3() / 10.0f;
        }
            // find the direction the object is facing
            Vector2 _originVec = new Vector2(Origin.x, Origin.y);
        // Facing comes from the direction to Origin rather than from the actual movement.
        Vector2 MoveVec = _originVec - transform.position.ToVec2();

        MoveVec = MoveVec.Rotate(90);
        // rotate by 90 to align the normal of the vector

        float _rotationAngle = 0;
        // zero degrees in radians (gives Vector2.right)

        if (RotDir == Rotation.Anti_Clockwise)
        {
            // The two directions use offsets 180 degrees apart, so they face opposite ways.
            _rotationAngle = Mathf.Atan2(MoveVec.y, MoveVec.x) * Mathf.Rad2Deg + 90;// find the angle of the direction
        }
        else
        {
            _rotationAngle = Mathf.Atan2(MoveVec.y, MoveVec.x) * Mathf.Rad2Deg - 90;// find the angle of the direction
        }
            // set the facing direction as z rotation
            transform.rotation = Quaternion.AngleAxis(_rotationAngle, Vector3.forward);
    }
}
