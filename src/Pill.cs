/*
 * Drives a pill built from a physics child and an animated child. The body moves only under strong
 * horizontal gravity, with its speed capped at 8, and the model follows it and faces its motion.
 * When it stops, a damped wobble plays, and PillRollingState may swap the upright and upside-down
 * meshes.
 */
using UnityEngine;

public class Pill : MonoBehaviour
{


	private Transform physicsTransform;
	private Rigidbody rigidBody;
	private Transform animatorHolderTransform;
	private Transform animatorTransform;
	private Animator animator;
	private GameObject rightsideUpMeshRenderer;
	private GameObject upsideDownMeshRenderer;

	private Vector3 tempAnimatorHolderTransformPosition;

	private float minAccel;
	private float maxSpeed;
	private bool isRolling;

	private float idleStartTime;
	private float timeSinceIdleStart;
	private float dampeningSineWave;
	private Vector3 wobbleStartVelocity;

	public bool shouldCheckUpsideDown;
	public bool isUpsideDown;
	private bool isFrozenOverride;



	void Awake()
	{
		minAccel = 300;
		maxSpeed = 8f;

		// Expects child 0 to carry the Rigidbody and child 1 to hold the animator, whose own two
		// children are the upright and upside-down meshes.
		physicsTransform = transform.GetChild(0);
		rigidBody = physicsTransform.gameObject.GetComponent<Rigidbody>();

		animatorHolderTransform = transform.GetChild(1);
		animatorTransform = animatorHolderTransform.GetChild(0);
		animator = animatorTransform.GetComponent<Animator>();
		rightsideUpMeshRenderer = animatorTransform.GetChild(0).gameObject;
		upsideDownMeshRenderer = animatorTransform.GetChild(1).gameObject;


		// Applies the inspector value of isUpsideDown before the first frame.
		SetIsUpsideDown(isUpsideDown);
		MatchAnimatedTransformToPhysics();
	}

	void FixedUpdate()
	{
		LimitRigidBodyMinMaxSpeed();
	}

	void LimitRigidBodyMinMaxSpeed()
	{
		// When frozen or too little tilted, rolling stops before movement is disabled, so the
		// wobble records the velocity of the still-moving body.
		if (isFrozenOverride || IsInputUnderMin())
		{
			StopRolling();
			DisableMovement();
		}
		else
		{
			EnableMovement();
			StartRolling();
			CapMovement();
		}
	}

	bool IsInputUnderMin()
	{
		// Both horizontal gravity components must stay under 300 to count as too little; gravity
		// (0, -9.81, 320) moves the pill.
		return Mathf.Abs(Physics.gravity.x) < minAccel && Mathf.Abs(Physics.gravity.z) < minAccel;
	}

	private void StartRolling()
	{
		if (!isRolling)
		{
			isRolling = true;
		}
	}

	private void StopRolling()
	{
		if (isRolling)
		{
			isRolling = false;
			PrepareIdleAnimation();
		}
	}

	private void PrepareIdleAnimation()
	{
		idleStartTime = Time.time;
		wobbleStartVelocity = rigidBody.velocity;
		rigidBody.rotation = Quaternion.identity;
	}

	void EnableMovement()
	{
		if (rigidBody.isKinematic)
		{
			rigidBody.isKinematic = false;
		}
	}

	void DisableMovement()
	{
		if (!rigidBody.isKinematic)
		{
			rigidBody.isKinematic = true;
		}
	}

	void CapMovement()
	{
		if (rigidBody.velocity.magnitude > maxSpeed)
		{
			// Keeps the direction and cuts speed to 8: velocity (6, 0, 8), speed 10, becomes (4.8,
			// 0, 6.4).
			rigidBody.velocity = rigidBody.velocity.normalized * maxSpeed;
		}
	}

	void Update()
	{
		MatchAnimatedTransformToPhysics();
		UpdateAnimationController();
	}

	void MatchAnimatedTransformToPhysics()
	{
		tempAnimatorHolderTransformPosition.x = physicsTransform.position.x;
		// The model sits 0.35 above the body and turns toward its velocity when speed is above
		// 0.15; otherwise it returns to zero rotation.
		tempAnimatorHolderTransformPosition.y = physicsTransform.position.y + .35f;
		tempAnimatorHolderTransformPosition.z = physicsTransform.position.z;
		animatorHolderTransform.position = tempAnimatorHolderTransformPosition;
		if (rigidBody.velocity.magnitude > .15f)
		{
			animatorHolderTransform.LookAt(animatorHolderTransform.position + rigidBody.velocity);
		}
		else
		{
			if (animatorHolderTransform.transform.localEulerAngles != Vector3.zero)
			{
				animatorHolderTransform.transform.localEulerAngles = Vector3.zero;
			}
		}
	}

	void UpdateAnimationController()
	{
		animator.SetBool("isRolling", isRolling);
		// Animation speed is body speed over 15, clamped to 0 to 1, so speed 7.5 plays at half
		// rate.
		animator.speed = Mathf.Clamp(rigidBody.velocity.magnitude / 15, 0f, 1f);

		if (!isRolling)
		{
			timeSinceIdleStart     = (Time.time - idleStartTime);
			// e^-t cos(2πt)/10 is 0.1 at t 0 and about 0.037 at t 1, so the lean swings once per
			// second and fades.
			dampeningSineWave      = (Mathf.Pow(2.71828f, -timeSinceIdleStart) * Mathf.Cos(Mathf.PI * 2 * timeSinceIdleStart) ) / 10;

			animator.SetFloat("Lean X", wobbleStartVelocity.x * dampeningSineWave);
			animator.SetFloat("Lean Y", wobbleStartVelocity.z * dampeningSineWave);
			animator.SetFloat("timeSinceIdleStart", timeSinceIdleStart);
		}
	}

	public void UpdateIsUpsideDownState()
	{
		// Flips only when the upright mesh's forward is over 90 degrees from the holder's forward.
		if (shouldCheckUpsideDown && !isFrozenOverride && CalcIsUpsideDown())
		{
			SetIsUpsideDown(!isUpsideDown);
		}
	}

	bool CalcIsUpsideDown()
	{
		return Vector3.Angle(rightsideUpMeshRenderer.transform.forward, animatorHolderTransform.forward) > 90;
	}

	void SetIsUpsideDown(bool newState)
	{
		isUpsideDown = newState;
		rightsideUpMeshRenderer.SetActive(!isUpsideDown);
		upsideDownMeshRenderer .SetActive(isUpsideDown);
	}

	public void SetIsFrozenOverride(bool newState)
	{
		isFrozenOverride = newState;
		if (isFrozenOverride)
		{
			// Freezing stops rolling and goes kinematic at once rather than on the next
			// FixedUpdate; unfreezing only clears the flag.
			StopRolling();
			DisableMovement();
			UpdateIsUpsideDownState();
		}
	}
}
