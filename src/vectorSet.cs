/*
 * Spins a hidden child object each frame around a normalized axis. The rate follows either the
 * local car's current speed or a fixed speed value. The inverse of that rotation is written as
 * "_Rotation" to the car body material, or to each listed material.
 */
using System.Collections.Generic;
using UnityEngine;

public class vectorSet : MonoBehaviour {
    public static vectorSet instance;

    public Vector3 vector=new Vector3(1,0,0);
    public List<Material> mats;

    private GameObject objUp;
    private float velocity = 100;
    public float speed=100;
    public bool useLocalSpeed;

    private CarControl control;


    private void Start()
    {
        instance = this;

        objUp = new GameObject("v_indicator");
        objUp.transform.parent = this.transform;

        objUp.transform.localPosition = Vector3.zero;

        // The helper is neither shown in the hierarchy nor saved with the scene.
        objUp.hideFlags = HideFlags.HideAndDontSave;
        


        // Normalizing the axis makes the spin rate independent of its length.
        vector = vector.normalized;

        if (!useLocalSpeed)
        {
            control = LocalPlayer.instance.motor.control;
        }
        
    }
    Vector3 one=Vector3.one;

    Matrix4x4 m;
    Matrix4x4 m_inv;
    private void Update()
    {
        if (!useLocalSpeed)
        {
            // Rotate takes degrees. For example, 100 × currentSpeed 2 × 0.02 s turns it 4 degrees
            // this frame.
            objUp.transform.Rotate(vector * velocity * control.currentSpeed * Time.deltaTime);
        }
        else
        {
            objUp.transform.Rotate(vector * velocity * speed * Time.deltaTime);
        }
        
        m= Matrix4x4.TRS(Vector3.zero,objUp.transform.rotation, one);
        // The matrix has no translation and unit scale, so its inverse is the reverse rotation.
        m_inv= m.inverse;

        if (!useLocalSpeed)
        {
            CarResources.instance.bodyMaterial.SetMatrix("_Rotation", m_inv);
        }
        else
        {
            foreach (Material mat in mats)
                mat.SetMatrix("_Rotation", m_inv);
        }
        
    }


    protected virtual void OnDestroy()
    {
        // Clears the static reference so it does not point to a destroyed component.
        instance = null;
    }
}
