/*
 * Base for animated characters that drives per-state callbacks from the Animator's base layer and
 * eases blend and look-at values toward a target enemy. Derived classes fill the Enter, Update and
 * Leave dictionaries, keyed by state full-path hashes such as the static fields here. Each physics
 * step, FixedUpdate detects a state change, runs the leave handler and then the enter handler,
 * runs the current state's update handler, and then eases MotionType. OnAnimatorIK separately
 * eases the look-at weight toward the target.
 */
using System.Collections.Generic;
using UnityEngine;


[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(CapsuleCollider))]
public class BaseCharacterController : MonoBehaviour
{
    protected Animator animController;
    protected AnimatorStateInfo currentBaseState;
    
    protected float timeSpentInIdle = 0.0f;
    protected GameObject targetEnemy;
    protected Vector3 desiredOrientation;
    protected float IKWeight;
    protected float MotionType;

    protected static int idleStateHash = Animator.StringToHash("Base Layer.Idle");
    protected static int restlessStateHash = Animator.StringToHash("Base Layer.Idle_Restless");
    protected static int stopStateHash = Animator.StringToHash("Base Layer.Stop");
    protected static int locoStateHash = Animator.StringToHash("Base Layer.Locomotion");
    protected static int changeDirRunStateHash = Animator.StringToHash("ChangeDir.Running");
    protected static int changeDirIdleStateHash = Animator.StringToHash("ChangeDir.Idle");
    protected static int punchStateHash = Animator.StringToHash("Combat.Punch");
    protected static int kickStateHash = Animator.StringToHash("Combat.Kick");
    protected static int damageStateHash = Animator.StringToHash("Damage.Reactions");

   
    /// <summary>
    /// Enter handlers receive the previous state, leave handlers receive the new one, and update
    /// handlers receive the time step.
    /// </summary>
    protected Dictionary<int, System.Action<AnimatorStateInfo>> EnterState = new Dictionary<int, System.Action<AnimatorStateInfo>>();
    protected Dictionary<int, System.Action<float>> UpdateState = new Dictionary<int, System.Action<float>>();
    protected Dictionary<int, System.Action<AnimatorStateInfo>> LeaveState = new Dictionary<int, System.Action<AnimatorStateInfo>>();

    protected virtual void Start()
    {
        animController = GetComponent<Animator>();
    }

    protected virtual void FixedUpdate()
    {

         // currentBaseState starts as a default struct with hash 0, so the first step counts as a
         // change and fires the enter handler for the starting state.
         AnimatorStateInfo prevBaseState = currentBaseState;
         AnimatorStateInfo currBaseState = animController.GetCurrentAnimatorStateInfo(0);
         
         if ( currBaseState.fullPathHash != currentBaseState.fullPathHash)
         {
            
             currentBaseState = currBaseState;
            
             if (LeaveState.ContainsKey(prevBaseState.fullPathHash))
             {
                 LeaveState[prevBaseState.fullPathHash](currBaseState);
             }
            
             if (EnterState.ContainsKey(currBaseState.fullPathHash))
             {
                 EnterState[currBaseState.fullPathHash](prevBaseState);
             }
         }
        
         if ( UpdateState.ContainsKey(currentBaseState.fullPathHash))
         {
             // Inside FixedUpdate, Time.deltaTime returns the fixed time step.
             UpdateState[currentBaseState.fullPathHash](Time.deltaTime);
         }
        
         // Eases toward 1 with a target and toward 0 without one; with a 0.02 s step, each step
         // closes 4% of the remaining gap.
         MotionType = Mathf.Lerp(MotionType, targetEnemy == null ? 0.0f : 1.0f, Time.deltaTime * 2.0f);   
         animController.SetFloat("MotionType", MotionType);
}
    protected void UpdateOreintation()
    {
        if (targetEnemy)
            UpdateOrientationAttack();
        else
            UpdateOrientationCasual();
    }

    protected virtual void UpdateOrientationCasual()
    {
        desiredOrientation = transform.forward;
    }

    protected virtual void UpdateOrientationAttack()
    {
        // Y is zeroed before normalizing so the character turns only around the vertical axis.
        desiredOrientation = targetEnemy.transform.position - transform.position;
        desiredOrientation.y = 0;
        desiredOrientation.Normalize();
        // The blend factor deltaTime times 2π moves the facing part of the way toward the target
        // on each call instead of snapping.
        transform.forward = Vector3.Lerp(transform.forward, desiredOrientation, Time.deltaTime * Mathf.PI * 2.0f); 
    }

    /// <summary>
    /// Unity calls this only for layers with IK Pass enabled.
    /// </summary>
    void OnAnimatorIK(int lyr)
    {
        float ikWeightTarget = 0.0f;
        if (targetEnemy)
        {
            // Looks at a point 1.7 units above the target's origin.
            animController.SetLookAtPosition(targetEnemy.transform.position + new Vector3(0, 1.7f, 0));
            ikWeightTarget = 1.0f;
        }

        IKWeight = Mathf.Lerp(IKWeight, ikWeightTarget, Time.deltaTime * 2);
        animController.SetLookAtWeight(IKWeight);
    }

}
