/*
 * Moves an object along a Curvy spline at a constant speed. It starts at InitialF and sets
 * position only, not rotation. A coroutine waits for the spline to initialise before enabling
 * movement. Each frame, in the chosen update loop, the position along the spline advances, and
 * overEvents fire once that position reaches 0.99. In the editor outside play mode, the object
 * just snaps to InitialF.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Utils;
using FluffyUnderware.Curvy.Generator.Modules;


[ExecuteInEditMode]
[System.Obsolete("Use SplineController instead!")]
public class FlyFollowSpline : MonoBehaviour
{
    public CurvySplineBase Spline;
    public CurvyClamping Clamping;
	public bool needTransformPointFlag = true;
	
    [Range(0, 1)]
    public float InitialF;
    public float Speed;
    public bool Forward = true;
    public UnityEvent overEvents = new UnityEvent();

    public CurvyUpdateMethod UpdateIn = CurvyUpdateMethod.Update;

    #region ### Interface ###
    /// <summary>
    /// Current Position on Spline
    /// </summary>
    public float TF
    {
        get { return mTF; }
        set { mTF = value; }
    }

    /// <summary>
    /// Current Direction
    /// </summary>
    public int Dir
    {
        // Direction is stored as the Forward bool. Any value of 0 or above counts as forward.
        get { return Forward ? 1 : -1; }
        set
        {
            var _f = value >= 0;
            if (_f != Forward)
                Forward = _f;
        }
    }
    #endregion

    #region also Private
    private float mTF;
	private bool isMoving;

    private Transform mTransform;

    private Vector3 targetPos;
    private Vector3 targetTan;
    private Vector3 targetUp;
    #endregion
    // Use this for initialization
    public void Start()
    {
        StartCoroutine(StartMove());
    }

    [ContextMenu("Test")]
    public void ReStart()
    {
        StartCoroutine(StartMove());
    }
    public void MoveOver()
    {
        if(overEvents !=null)
        {
            overEvents.Invoke();
        }
        isMoving = false;
    }
    IEnumerator StartMove()
    {
        mTF = InitialF;
        // Speed is forced to be non-negative because the direction travels separately through Dir.
        Speed = Mathf.Abs(Speed);
        mTransform = transform;
        if (Spline) // Curvy 2.0 begins to check for null instead of TCurvySpline.Empty
        {
            // The coroutine yields one frame at a time until the spline reports that it is
            // initialised. Movement is enabled even when Spline is null, but doUpdate still
            // returns early in that case.
            while (!Spline.IsInitialized)
                yield return null;
            InitPosAndRot();
        }
		
		isMoving = true;
    }

    void Update()
    {
        if (UpdateIn == CurvyUpdateMethod.Update)
            doUpdate();
    }
    void LateUpdate()
    {
        if (UpdateIn == CurvyUpdateMethod.LateUpdate)
            doUpdate();
    }
    void FixedUpdate()
    {
        if (UpdateIn == CurvyUpdateMethod.FixedUpdate)
            doUpdate();
    }

    void doUpdate()
    {
		if(!isMoving)
		{
			return;
		}
        if (!Spline || !Spline.IsInitialized)
            return;
        
        if (Application.isPlaying)
        {
            var d = Dir;
            // MoveFast advances mTF by Speed × deltaTime through the ref argument and may change d
            // according to Clamping. d is then written back to Forward.
            Spline.MoveFast(ref mTF, ref d, Speed * Time.deltaTime, Clamping);
            getInterpolatedSourcePosition(Spline, mTF, out targetPos, out targetTan, out targetUp);
            transform.position = targetPos;
            Dir = d;

             // MoveOver clears isMoving, so the end event fires once per StartMove. ReStart
             // rewinds to InitialF and begins again.
             if (mTF >= 0.99f)
			{
				MoveOver();
			}
        }
        else
        {
            // With ExecuteInEditMode, this keeps the object placed at InitialF while the spline is
            // edited.
            InitPosAndRot();
        }
    }

    void getInterpolatedSourcePosition(CurvySplineBase spline, float tf,
                out Vector3 position, out Vector3 tangent, out Vector3 up)
    {
        position = spline.Interpolate(tf);
        tangent = spline.GetTangent(tf, position);
        up = spline.GetOrientationUpFast(tf);
		// Interpolate returns a point in the spline's local space. This flag converts the results
		// to world space.
		if(needTransformPointFlag)
		{
			position = spline.transform.TransformPoint(position);
			tangent = spline.transform.TransformDirection(tangent);
			up = spline.transform.TransformDirection(up);
		}
    }

    void InitPosAndRot()
    {
        if (!Spline)
            return;
        // targetPos is recomputed only when the local point differs from the current position.
        // Otherwise the stored targetPos is reused.
        if (Spline.Interpolate(InitialF) != mTransform.position)
            getInterpolatedSourcePosition(Spline, InitialF, out targetPos, out targetTan, out targetUp);
        mTransform.position = targetPos;
    }
}
