/*
 * Casts a ray from the gun every frame, draws it as a two-point line and records what it hits.
 * Reflection sorts the hit by tag into the on-sight flags and stores the hit object in
 * rayHitEnemy, while a miss or an untagged hit clears them. The ray skips the "ignore" layer
 * through a mask built in Start, which replaces any mask set in the Inspector. NormalRaycasting is
 * a simpler variant with no mask that tracks only enemies.
 */
using UnityEngine;
using DG.Tweening;
public class LaserControl : MonoBehaviour
{
    public static LaserControl instance;
    
    public int maxReflectionsCount;
    
    /// <summary>
    /// The line keeps two points, and every branch that draws writes only indices 0 and 1.
    /// </summary>
    public LineRenderer lr;
    
    /// <summary>
    /// An Enemy, Explosion or Barks hit sets its own flag and clears the other three, and a miss or
    /// an untagged hit clears all four.
    /// </summary>
    public bool enemyOnSight;

    public bool explosionOnSight;
    
    public bool barksOnSight;

    public bool reflectOnSight;

    public Transform gunTransfrom;

    public GameObject muzzelFlashEffect;

    /// <summary>
    /// Holds the object last hit with tag Enemy, Explosion or Barks, and becomes null after a miss
    /// or an untagged hit; a Reflect hit leaves it as it was.
    /// </summary>
    public GameObject rayHitEnemy;

    private RaycastHit hit;

    public LayerMask layermask;

    private Vector3 position;

    private Vector3 direction;

    private int reflectHitCount;

    private void Start()
    {
        lr.positionCount = 2;
        // Inverting the single bit of the "ignore" layer gives a mask that hits every layer except
        // that one.
        layermask = ~(1<<LayerMask.NameToLayer("ignore"));
    }


    private void Update()
    {
                
        // Running every frame keeps the flags and the drawn line matched to the gun's current aim.
        Reflection(gunTransfrom.position,gunTransfrom.forward);
        
    }


    void Reflection(Vector3 position, Vector3 direction)
    {
        if (Physics.Raycast(position, direction, out hit,Mathf.Infinity,layermask))
        {
            if(hit.collider.tag == "Enemy")
            {
                lr.SetPosition(0, gunTransfrom.position);
                lr.SetPosition(1, hit.point);
                enemyOnSight = true;
                explosionOnSight = false;
                barksOnSight = false;
                reflectOnSight = false;
                rayHitEnemy = hit.collider.gameObject;
            }
            else if (hit.collider.tag == "Explosion")
            {
                lr.SetPosition(0, gunTransfrom.position);
                lr.SetPosition(1, hit.point);
                explosionOnSight = true;
                barksOnSight = false;
                enemyOnSight = false;
                reflectOnSight = false;
                rayHitEnemy = hit.collider.gameObject;
            }
            else if (hit.collider.tag == "Barks")
            {
                lr.SetPosition(0, gunTransfrom.position);
                lr.SetPosition(1, hit.point);
                explosionOnSight = false;
                barksOnSight = true;
                enemyOnSight = false;
                reflectOnSight = false;
                rayHitEnemy = hit.collider.gameObject;
            }
            else if (hit.collider.tag == "Reflect")
            {
                // Only this flag changes here, so the line's end points and the other flags keep
                // the values from the previous frame.
                reflectOnSight = true;
            }
            else if(hit.collider != null)
            {

                // Any untagged hit clears the on-sight flags and the target, and ends the beam at the
                // hit point.
                lr.positionCount = 2;
                enemyOnSight = false;
                explosionOnSight = false;
                barksOnSight = false;
                reflectOnSight = false;
                rayHitEnemy = null;
                lr.SetPosition(0, gunTransfrom.position);
                lr.SetPosition(1, hit.point);
            }
           
        }
        else
        {
            print(lr.positionCount);
            enemyOnSight = false;
            explosionOnSight = false;
            barksOnSight = false;
            reflectOnSight = false;
            rayHitEnemy = null;
            lr.SetPosition(0, gunTransfrom.position);
            // On a miss the end point is the gun's forward vector scaled by 5000, so the beam is
            // drawn as if nothing blocked it.
            lr.SetPosition(1, gunTransfrom.forward*5000);
        }
    }

    void NormalRaycasting()
    {
        // No layer mask is passed, so objects on the "ignore" layer can stop this ray.
        if (Physics.Raycast(gunTransfrom.position, gunTransfrom.forward,out hit,Mathf.Infinity))
        {
            lr.SetPosition(0, gunTransfrom.position);
            lr.SetPosition(1, hit.point);
            if(hit.collider.tag == "Enemy")
            {
                enemyOnSight = true;
                rayHitEnemy = hit.collider.gameObject;
            }
            else if(hit.collider.tag == "reflective")
            {
                
            }
            else
            {
                enemyOnSight = false;
                rayHitEnemy = null;
            }
        }
        else
        {
            lr.positionCount = 2;
            enemyOnSight = false;
            rayHitEnemy = null;
            lr.SetPosition(0, gunTransfrom.position);
            lr.SetPosition(1, gunTransfrom.forward * 5000);
        }
    }

    internal struct RayHitData
    {
        public Vector3 hitDirection;
        public Vector3 hitPoint;
    }

}
