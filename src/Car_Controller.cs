/*
 * Drives a six-wheeled vehicle through Unity WheelColliders from touch, joystick and keyboard
 * input. Start sets the centre of mass and picks the body material from
 * tractorselection.texture_no. Each physics step Controle sets drive torque, steering and the
 * coasting brake, Handbrake may then override the rear wheels, and the wheel meshes are spun and
 * steered to match their colliders. Only the four rear colliders get motor or brake torque.
 */
using UnityEngine;

public class Car_Controller : MonoBehaviour
{
    public WheelCollider wheel_FL;

    public WheelCollider wheel_FR;

    public WheelCollider wheel_RL1;

    public WheelCollider wheel_RR1;

    public WheelCollider wheel_RL2;

    public WheelCollider wheel_RR2;

    public Transform wheel_FL_Trans;

    public Transform wheel_FR_Trans;

    public Transform wheel_RL1_Trans;

    public Transform wheel_RR1_Trans;

    public Transform wheel_RL2_Trans;

    public Transform wheel_RR2_Trans;

    public int maxtorque;

    public float lowestSpeedAtspeed;

    public float lowspeedsteerangle;

    public float highspeedsteerangle;

    public float deceleration;

    public float currentspeed;

    public float topspeed;

    public float maxreversespeed;

    public bool braked;

    public float maxBrakeTorque;

    public GUITexture joystickControl;

    public GameObject car_body;

    public GameObject car_body2;

    public Material car1_D_texture;

    public Material car2_D_texture;

    public Material car3_D_texture;

    public Material car4_D_texture;

    public Transform COM;

    public Car_Controller()
    {
        maxtorque = 40;
        lowestSpeedAtspeed = 30;
        lowspeedsteerangle = 35;
        highspeedsteerangle = 15;
        deceleration = 40;
        topspeed = 50;
        maxreversespeed = 25;
        maxBrakeTorque = 100;
    }

    public virtual void Start()
    {
        // centerOfMass is in the body's local space, so the COM marker's world position is
        // converted first.
        GetComponent<Rigidbody>().centerOfMass = transform.InverseTransformPoint(COM.position);
        // Values other than 1 to 4 leave both body materials as they are in the scene.
        if (tractorselection.texture_no == 1)
        {
            car_body.GetComponent<Renderer>().material = car1_D_texture;
            car_body2.GetComponent<Renderer>().material = car1_D_texture;
        }
        else if (tractorselection.texture_no == 2)
        {
            car_body.GetComponent<Renderer>().material = car2_D_texture;
            car_body2.GetComponent<Renderer>().material = car2_D_texture;
        }
        else if (tractorselection.texture_no == 3)
        {
            car_body.GetComponent<Renderer>().material = car3_D_texture;
            car_body2.GetComponent<Renderer>().material = car3_D_texture;
        }
        else if (tractorselection.texture_no == 4)
        {
            car_body.GetComponent<Renderer>().material = car4_D_texture;
            car_body2.GetComponent<Renderer>().material = car4_D_texture;
        }
    }

    public virtual void FixedUpdate()
    {
        // Handbrake must run after Controle because it overwrites the rear torques Controle just
        // set; in the other order the throttle would cancel the handbrake.
        Controle();
        Handbrake();
        Quaternion rotation = transform.rotation;
        // Zeroing the x and z quaternion parts leaves only y and w, which describe turning about
        // the vertical axis, so the body cannot pitch or roll.
        rotation.x = 0;
        rotation.z = 0;
        transform.rotation = rotation;
        // rpm / 60 gives turns per second, and * 360 gives degrees per second; times the step
        // length, 120 rpm over 0.02 s spins the mesh 14.4 degrees.
        wheel_FL_Trans.Rotate(wheel_FL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        wheel_FR_Trans.Rotate(wheel_FR.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        wheel_RL1_Trans.Rotate(wheel_RL1.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        wheel_RR1_Trans.Rotate(wheel_RR1.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        wheel_RL2_Trans.Rotate(wheel_RL2.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        wheel_RR2_Trans.Rotate(wheel_RR2.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        Vector3 anglesFL = wheel_FL_Trans.localEulerAngles;
        anglesFL.y = wheel_FL.steerAngle - anglesFL.z;
        wheel_FL_Trans.localEulerAngles = anglesFL;
        Vector3 anglesFR = wheel_FR_Trans.localEulerAngles;
        anglesFR.y = wheel_FR.steerAngle - anglesFR.z;
        wheel_FR_Trans.localEulerAngles = anglesFR;
    }

    public virtual void Update()
    {
    }

    public virtual void Controle()
    {
        // Circumference 2πr times rpm gives metres per minute, and * 60 / 1000 gives km/h: radius
        // 0.5 at 100 rpm gives 3.14 * 100 * 60 / 1000 ≈ 18.85, rounded to 19.
        currentspeed = 2 * Mathf.PI * wheel_RL1.radius * wheel_RL1.rpm * 60 / 1000;
        currentspeed = Mathf.Round(currentspeed);
        // At either limit the drive torque is cut to zero rather than capped, so torque returns
        // only once speed drops back inside the limits.
        if (currentspeed >= topspeed || currentspeed <= -maxreversespeed)
        {
            wheel_RL1.motorTorque = 0;
            wheel_RR1.motorTorque = 0;
            wheel_RL2.motorTorque = 0;
            wheel_RR2.motorTorque = 0;
        }
        else
        {
            wheel_RL1.motorTorque = maxtorque * TouchControl.moveCar;
            wheel_RR1.motorTorque = maxtorque * TouchControl.moveCar;
            wheel_RL2.motorTorque = maxtorque * TouchControl.moveCar;
            wheel_RR2.motorTorque = maxtorque * TouchControl.moveCar;
        }
        // Lerp clamps t to 0..1, so the steering angle narrows as speed rises toward
        // lowestSpeedAtspeed units per second. With the defaults, 15 gives 25 degrees and 30 or
        // more gives 15.
        float t = GetComponent<Rigidbody>().velocity.magnitude / lowestSpeedAtspeed;
        float steer = Mathf.Lerp(lowspeedsteerangle, highspeedsteerangle, t);
        steer *= joystickControl.GetComponent<SteeringControl>().x;
        wheel_FL.steerAngle = steer;
        wheel_FR.steerAngle = steer;
        // With no throttle the coasting brake slows the rear wheels, and any input releases it.
        if (TouchControl.moveCar == 0)
        {
            wheel_RL1.brakeTorque = deceleration;
            wheel_RR1.brakeTorque = deceleration;
            wheel_RL2.brakeTorque = deceleration;
            wheel_RR2.brakeTorque = deceleration;
        }
        else
        {
            wheel_RL1.brakeTorque = 0;
            wheel_RR1.brakeTorque = 0;
            wheel_RL2.brakeTorque = 0;
            wheel_RR2.brakeTorque = 0;
        }
    }

    public virtual void Handbrake()
    {
        // braked is recomputed every step, so the handbrake releases as soon as both Jump and the
        // touch handbrake are let go.
        if (Input.GetButton("Jump") || TouchControl.handbrake)
            braked = true;
        else
            braked = false;
        if (!braked)
            return;
        wheel_RL1.brakeTorque = maxBrakeTorque;
        wheel_RR1.brakeTorque = maxBrakeTorque;
        wheel_RL1.motorTorque = 0;
        wheel_RR1.motorTorque = 0;
        wheel_RL2.brakeTorque = maxBrakeTorque;
        wheel_RR2.brakeTorque = maxBrakeTorque;
        wheel_RL2.motorTorque = 0;
        wheel_RR2.motorTorque = 0;
    }
}
