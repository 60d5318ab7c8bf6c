/*
 * Moves an animated character along a chain of waypoint transforms. At the end it either
 * deactivates the character (get-in mode) or turns it to the last point's rotation and returns it
 * to idle. WalkToTarget starts a walk, optionally after a delay that Update counts down before
 * calling WalkToTarget again. Each frame Update steers toward the current point, moves forward and
 * eases height toward ground found through SetGroundPosition. CaculateWalkTime estimates the
 * duration, InActionState and InBusSpace report progress, and SkipWalk jumps to the end.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class DancePeople : MonoBehaviour
{
    public string[] danceArray;
    public Transform[] walkPoints;
    public int nowPoint = 0;
    public bool walkToTarget = false;
    public float delayTime = 0f;
    public float walktime = 0f;
    public float walkForwardSpeed = 1f;
    public float walkUpSpeed = 0.5f;
    public float walkRotationSpeed = 300f;
    public Vector3 newTargetPosition;
    public Vector3 forwardTargetPoisiton;
    public Vector3 currentDistanceVector;
    public bool inGetInState = true;

    public LayerMask groundLayer;

    public Animator _animator;

    public string idleStateName = "idle";

    public float detectAdvanceTime = 0.5f;
    public int groundDetectOffset = 1;

    public Animator danceAnimator
    {
        get
        {
            // The cached Animator is fetched again when it is empty or belongs to another object,
            // so the property always returns this object's Animator.
            if (_animator == null || _animator.gameObject != this.gameObject)
            {
                _animator = this.gameObject.GetComponent<Animator>();
            }
            return _animator;
        }

    }

    // Use this for initialization
    void Start()
    {
        PlayIdle();
        RandomSpeed();
    }

    void PlayDance()
    {
        // Starting at a random normalized time between 0 and 0.9 keeps several dancers out of
        // step.
        this.GetComponent<Animator>().Play("dance", -1, Random.Range(0f, 0.9f));
    }

    public void RandomSpeed()
    {
        // Each character gets a playback speed between 0.95 and 1.05, so identical animations
        // drift apart.
        danceAnimator.speed = Random.Range(0.95f, 1.05f);
    }

    public void PlayIdle(float crossFadeTime = 0)
    {
        if (crossFadeTime <= 0f)
        {
            danceAnimator.Play(idleStateName);

        }
        else
        {
            danceAnimator.CrossFade(idleStateName, crossFadeTime);
        }

    }

    public void WalkToTarget(Transform[] points, bool getInFlag, float targetDelayTime = 0, int skipPointCount = -1)
    {
        // The points are copied because the list overload removes skipped points from the list it
        // receives; the caller's array stays unchanged.
        List<Transform> tempPoints = new List<Transform>();
        tempPoints.AddRange(points);

        WalkToTarget(tempPoints, getInFlag, targetDelayTime, skipPointCount);


    }

    public void WalkToTarget(List<Transform> points, bool getInFlag, float targetDelayTime = 0, int skipPointCount = -1)
    {

        delayTime = targetDelayTime;
        inGetInState = getInFlag;
        if (skipPointCount >= 0)
        {
            // The default of -1 skips nothing. With five points and a skip of 2, the character is
            // placed on point 2 and the list becomes points 2, 3 and 4, so the first target is the
            // spot it already stands on.
            skipPointCount = Mathf.Clamp(skipPointCount, 0, points.Count - 1);
            transform.position = points[skipPointCount].position;
            transform.rotation = points[skipPointCount].rotation;

            for (int i = 0; i < skipPointCount; i++)
            {
                points.RemoveAt(0);
            }
        }

        walkPoints = points.ToArray();
        // With a delay the walk does not start here (a walk in progress stops); Update counts the
        // delay down and calls this again.
        if (targetDelayTime <= 0f)
        {
            walkToTarget = true;
            GetComponent<Animator>().CrossFade("IdleWalk", 0.1f);
            // The walk always restarts from the first remaining point.
            nowPoint = 0;
        }
        else
        {
            walkToTarget = false;
        }

    }

    void SetSpeed()
    {
        GetComponent<Animator>().speed = 1;
    }

    void Update()
    {

        if (!walkToTarget)
        {
            if (delayTime > 0f)
            {
                delayTime -= Time.deltaTime;
                if (delayTime <= 0f)
                {
                    // No delay is passed on this call, so the walk begins at once.
                    WalkToTarget(walkPoints, inGetInState);
                }
            }

        }


        if (walkToTarget)
        {
            if (delayTime <= 0f)
            {
                // The yaw toward the point is found by briefly facing the point, reading the Y
                // angle and restoring the old rotation; turning is then capped at
                // walkRotationSpeed degrees per second (300 at 60 fps is 5 degrees a frame), and
                // pitch and roll stay zero.
                Quaternion tempRotation = transform.rotation;
                transform.forward = walkPoints[nowPoint].position - transform.position;


                Vector3 tempVector3 = new Vector3(0f, transform.eulerAngles.y, 0f);
                transform.rotation = tempRotation;

                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(tempVector3), walkRotationSpeed * Time.deltaTime);


                transform.Translate(0f, 0f, walkForwardSpeed * Time.deltaTime);
                
                currentDistanceVector = transform.position - walkPoints[nowPoint].position;
                newTargetPosition = Vector3.zero;
                currentDistanceVector.y = 0f;
                // While farther than one look-ahead distance (speed 1 times 0.5 gives 0.5 units),
                // the higher of the ground below and the ground that far ahead is used, so
                // climbing starts before a step; near the point, the ground under the point is
                // used.
                if (currentDistanceVector.magnitude > walkForwardSpeed * detectAdvanceTime)
                {
                    newTargetPosition = GetGroundPosition(transform.position);

                    forwardTargetPoisiton = GetGroundPosition(transform.position + transform.forward * walkForwardSpeed * detectAdvanceTime);
                    if (forwardTargetPoisiton.y > newTargetPosition.y)
                    {
                        newTargetPosition.y = forwardTargetPoisiton.y;
                    }
                }
                else
                {
                    newTargetPosition = GetGroundPosition(walkPoints[nowPoint].position);
                }




                // A dead band of walkUpSpeed times 0.05 (0.025 by default) stops vertical jitter;
                // outside it, height changes at twice walkUpSpeed per second.
                if (transform.position.y > newTargetPosition.y + walkUpSpeed * 0.05f)
                {
                    transform.Translate(0f, -2 * walkUpSpeed * Time.deltaTime, 0f);
                } else
                       if (transform.position.y < newTargetPosition.y - walkUpSpeed * 0.05f)
                {
                    transform.Translate(0f, 2 * walkUpSpeed * Time.deltaTime, 0f);
                }


                // A point counts as reached within 0.3 units horizontally; passing the last one
                // finishes the walk with a 0.5 second blend.
                if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z),
                    new Vector2(walkPoints[nowPoint].position.x, walkPoints[nowPoint].position.z)) < 0.3f)
                {
                    nowPoint++;

                    if (nowPoint == walkPoints.Length)
                    {
                        FinishWalk(0.5f);
                    }
                }


            }
        }

    }

    public void FinishWalk(float tweenTime = 0f)
    {
        walkToTarget = false;

        // In get-in mode the character is deactivated; otherwise it rotates to the last point's
        // rotation and cross-fades to idle over the same time.
        if (inGetInState)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            transform.DORotate(walkPoints[walkPoints.Length - 1].rotation.eulerAngles, tweenTime);
            PlayIdle(tweenTime);
        }

    }

    public void SkipWalk()
    {
        // nowPoint is set to the end and the delay cleared, then the character is snapped to the
        // ground under the last point and given that point's rotation; at least one point is
        // required.
        delayTime = -1f; nowPoint = walkPoints.Length;
        this.FinishWalk();
        this.FinishWalk(0.5f);
        transform.position = GetGroundPosition(walkPoints[walkPoints.Length - 1].position);
        transform.rotation = walkPoints[walkPoints.Length - 1].rotation;

    }

    public float CaculateWalkTime(Transform[] points)
    {
        walktime = 0f;
        float lenthBetweenPoint = 0;
        Vector3 tempVector3 = Vector3.zero;
        for (int i = 0; i < points.Length; i++)
        {
            if (i == 0)
            {
                // The first leg runs from the current position with height ignored, and later legs
                // include height. Starting 3 units from the first point, with legs 4 units long at
                // speed 1, gives 7 seconds; delay and turning are not counted.
                tempVector3 = this.transform.position - points[i].position;
                tempVector3.y = 0f;
            }
            else
            {
                tempVector3 = points[i].position - points[i - 1].position;
            }

            lenthBetweenPoint += tempVector3.magnitude;
        }

        walktime = lenthBetweenPoint / walkForwardSpeed;
        return walktime;

    }

    public bool InActionState()
    {
        // True while walking and also while a start delay is still counting down.
        return (walkToTarget || delayTime > 0f);
    }

    public Vector3 GetGroundPosition(Vector3 sourcePosition)
    {
        return SetGroundPosition.GetGroundPosition(sourcePosition, groundDetectOffset, groundLayer);
    }

    public bool InBusSpace()
    {
        // In get-in mode the result is true once the first point has been passed; otherwise it
        // stays true until the character moves beyond the second point.
        bool result = false;
        if (inGetInState)
        {
            if (nowPoint != 0)
            {
                result = true;
            }
        }
        else
        {
            if (nowPoint <= 1)
            {
                result = true;
            }
        }
        return result;
    }


}
