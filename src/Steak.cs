/*
 * Draws a colored UI stroke that slides sideways at a set speed and removes itself once it is far
 * enough from a parent transform. OnEnable picks the color from store and subject state. SetValues
 * has to be called to start the fade-in counter and to supply the transform that distance checks
 * are measured from. Disabling the object destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Steak : MonoBehaviour
{

    #region Stored Variables

    /// <summary>
    /// Update steps through these states in order: none until SetValues, then Triggered while the
    /// counter rises, then Opaque when distance checks begin.
    /// </summary>
    private enum Status
    {
        none,
        Triggered,
        Opaque,
        Ended
    }

    private Status status;

    private float mLifeTime;
    private float mMovementSpeed;
    private Transform father;

    private Image image;

    /// <summary>
    /// Counts up from 0 at 0.2 per second, so it reaches 1 and is clamped after five seconds.
    /// </summary>
    float alphaColor;

    #endregion

    #region Unity Functions

    void Awake()
    {

    }

    void OnEnable()
    {
        image = GetComponent<Image>();
        status = Status.none;
        #region Color

        // Store indexes 0 to 3 each pick a color. Any other index leaves the Image's existing
        // color. The two checks below run later and override this choice.
        switch (InformationSubscriber.SelectedStore)
        {
            case 0: image.color = InformationSubscriber.grayStrokeColor; break;
            case 1: image.color = InformationSubscriber.arabicStrokeColor; break;
            case 2: image.color = InformationSubscriber.aMathStrokeColor; break;
            case 3: image.color = InformationSubscriber.mathStrokeColor; break;
        }

        if (InformationSubscriber.isInStoreRegion)
        {
            image.color = InformationSubscriber.grayStrokeColor;
        }

        // In a scene whose name contains "ManagerTemplate", subject ids 1 to 3 take priority over
        // the store colors.
        if (SceneManager.GetActiveScene().name.Contains("ManagerTemplate"))
        {
            switch (InformationSubscriber.SUBJECT_ID)
            {
                case 1: image.color = InformationSubscriber.arabicStrokeColor; break;
                case 2: image.color = InformationSubscriber.aMathStrokeColor; break;
                case 3: image.color = InformationSubscriber.mathStrokeColor; break;
            }
        }
        #endregion

    }

    void OnDisable()
    {
        // Disabling destroys the object, so it cannot be re-enabled or reused from a pool.
        Destroy(gameObject);
    }

    #endregion

    #region Utils Functions

    /// <summary>
    /// Must be called before father is read. Update only measures distance once the status reaches
    /// Opaque, and IsFarEnough reads it straight away.
    /// </summary>
    public void SetValues(float speed , Transform pa)
    {
        this.mMovementSpeed = speed;
        this.status = Status.Triggered;
        this.father = pa;
    }
    void Update()
    {
        // Translate uses local space by default, so the stroke moves along its own x axis by speed
        // units per second.
        transform.Translate(Time.deltaTime * mMovementSpeed, 0, 0);
        if (status == Status.Triggered)
        {
            
            alphaColor += 0.2f * Time.deltaTime;
            if(alphaColor >= 1)
            {
                status = Status.Opaque;
                alphaColor = 1;
            }
        }
        if(status == Status.Opaque)
        {
            float distance = Vector3.Distance(father.position, transform.position);
            // With a screen 1080 pixels wide, the stroke is destroyed beyond 1620 units from
            // father.
            if (distance > Screen.width * 1.5f)
                Destroy(gameObject);
        }


    }

    /// <summary>
    /// Uses a lower threshold than Update's 1.5 screen widths, so this returns true before the
    /// stroke destroys itself.
    /// </summary>
    public bool IsFarEnough()
    {
        float distance = Vector3.Distance(father.position, transform.position);
        if (distance > Screen.width )
        {
            return true;
        }
        return false;
    }

    #endregion
}
