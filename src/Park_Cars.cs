/*
 * Four trigger scripts report which corners of a parking spot the player car has entered by
 * setting static flags on Car_parked. Each sets its flag true when the entering object is
 * recognised as the player car and false when anything else enters, and leaving changes nothing.
 * They recognise the car differently: Bottom_left by the tag "PlayerCar", Bottom_right and
 * Top_right by the name "Player_car", and Top_left by tag or name "Player_car".
 */
using UnityEngine;

public class Bottom_left : MonoBehaviour
{
    /// <summary>
    /// Set on the first player entry and never cleared here.
    /// </summary>
    public bool hi;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "PlayerCar")
        {
            Car_parked._leftbottom = true;
            hi = true;
        }
        else
        {
            Car_parked._leftbottom = false;
        }
    }
}

public class Bottom_right : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "Player_car")
        {
            Car_parked._rightbottom = true;
        }
        else
        {
            Car_parked._rightbottom = false;
        }
    }
}

public class Top_left : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player_car" || collision.gameObject.name == "Player_car")
        {
            Car_parked._lefttop = true;
        }
        else
        {
            Car_parked._lefttop = false;
        }
    }
}

public class Top_right : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "Player_car")
        {
            Car_parked._righttop = true;
        }
        else
        {
            Car_parked._righttop = false;
        }
    }
}
