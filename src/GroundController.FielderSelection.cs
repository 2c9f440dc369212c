/*
 * Decides how fielders respond to a struck ball, and later sets them celebrating.
 * SetActiveFielders measures each fielder's angular distance from the ball's direction, and only
 * those within a limit start running. Each runner goes for the catch if it reaches
 * ballCatchingSpot before the ball; otherwise it chases a per-fielder point on the ball's line,
 * which is shifted until the run time matches the ball's travel time. It refreshes
 * activeFielderNumber, activeFielderAction, fielderBallDiffInAngle, fielderToCatchTheBall and
 * shortestBallPickupDistance, so ballAngle, the ball timing distances and horizontalSpeed must be
 * set first. makeFieldersToCelebrate plays the appeal animation for every fielder but one.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

public partial class GroundController : MonoBehaviour
{
	public virtual void SetActiveFielders()
	{
		// Fielders whose direction differs from the ball's by 25 degrees or more stay idle for
		// this ball.
		float activeAngleLimit = 25;
		float angleDiff = 0;
		// Starting bound for the quickest catcher, so a fielder with a catch time of 100 or more
		// is never chosen.
		float shortestCatchTime = 100;
		fielderToCatchTheBall = null;
		activeFielderNumber.Clear();
		activeFielderAction.Clear();
		float angle = 0;
		// Fielder data is indexed from 1, so the loop runs from 1 through noOfFielders inclusive.
		for (int fielderIndex = 1; fielderIndex <= noOfFielders; fielderIndex++)
		{
			angle = RuntimeServices.UnboxSingle(fielderAngle[fielderIndex]);
			angleDiff = Mathf.Abs(ballAngle - angle);
			// Wraps the difference across 0/360 to get the smaller arc. For example, a ball at 350
			// and a fielder at 10 give a raw 340, and the ball-greater branch yields 360 + 10 -
			// 350 = 20.
			if (!(angleDiff <= 180))
			{
				float currentFielderAngle = RuntimeServices.UnboxSingle(fielderAngle[fielderIndex]);
				if (!(ballAngle <= currentFielderAngle)) angleDiff = 360 + angle - ballAngle;
				else angleDiff = 360 - angle + ballAngle;
			}
			fielderBallDiffInAngle[fielderIndex] = angleDiff;
			if (!(angleDiff >= activeAngleLimit))
			{
				// Both lists gain exactly one entry per active fielder, so matching positions
				// describe the same fielder.
				activeFielderNumber.Push(fielderIndex);
				GameObject fielderObject = fielder[fielderIndex] as GameObject;
				fielderObject.animation.Play("run");
				float length = fielderObject.animation["run"].length;
				// Starting the run clip at a random point keeps several runners out of step.
				fielderObject.animation["run"].time = UnityEngine.Random.Range(0f, length);
				float catchDistance = Vector3.Distance(fielderObject.transform.position, ballCatchingSpot.transform.position);
				float fielderCatchTime = catchDistance / fielderSpeed;
				// The ball time is measured to the point preCatchingDistance short of the first
				// bounce, and a fielder arriving strictly earlier goes for the catch.
				float ballCatchTime = (ballTimingFirstBounceDistance - ballPreCatchingDistance) / horizontalSpeed;
				if (!(fielderCatchTime >= ballCatchTime))
				{
					activeFielderAction[activeFielderAction.length] = "goForCatch";
					// Among the catchers, the one with the smallest run time becomes
					// fielderToCatchTheBall.
					if (!(fielderCatchTime >= shortestCatchTime))
					{
						shortestCatchTime = fielderCatchTime;
						fielderToCatchTheBall = fielderObject;
						shortestBallPickupDistance = ballTimingFirstBounceDistance;
					}
				}
				else
				{
					activeFielderAction[activeFielderAction.length] = "goForChase";
					float diffInAngle = RuntimeServices.UnboxSingle(fielderBallDiffInAngle[fielderIndex]);
					float distance = RuntimeServices.UnboxSingle(fielderDistance[fielderIndex]);
					// Projects the fielder onto the ball's line, so chaseDistance equals distance
					// times the cosine of the angle difference. For example, a distance of 50 at
					// 10 degrees gives a sideOffset of about 8.68 and a chaseDistance of about
					// 49.24.
					float sideOffset = Mathf.Sin(diffInAngle * DEG2RAD) * distance;
					float chaseDistance = Mathf.Sqrt(Mathf.Pow(RuntimeServices.UnboxSingle(fielderDistance[fielderIndex]), 2) - Mathf.Pow(sideOffset, 2));
					float chaseX = ballTimingOrigin.transform.position.x + chaseDistance * Mathf.Cos(ballAngle * DEG2RAD);
					float chaseZ = ballTimingOrigin.transform.position.z + chaseDistance * Mathf.Sin(ballAngle * DEG2RAD);
					GameObject chasePoint = null;
					chasePoint = fielderChasePoint[fielderIndex] as GameObject;
					bool clampedToBoundary = false;
					Vector3 position = chasePoint.transform.position;
					position.x = chaseX;
					chasePoint.transform.position = position;
					position = chasePoint.transform.position;
					position.y = 0;
					chasePoint.transform.position = position;
					position = chasePoint.transform.position;
					position.z = chaseZ;
					chasePoint.transform.position = position;
					clampedToBoundary = false;
					// A projection short of the first bounce is moved out to the bounce distance,
					// then pulled back in 2-unit steps while DistanceBetweenTwoVector2 from
					// groundCenterPoint exceeds groundRadius. clampedToBoundary then leaves that
					// point unchanged.
					if (!(chaseDistance >= ballTimingFirstBounceDistance))
					{
						chaseDistance = ballTimingFirstBounceDistance;
						chaseX = ballTimingOrigin.transform.position.x + chaseDistance * Mathf.Cos(ballAngle * DEG2RAD);
						chaseZ = ballTimingOrigin.transform.position.z + chaseDistance * Mathf.Sin(ballAngle * DEG2RAD);
						position = chasePoint.transform.position;
						position.x = chaseX;
						chasePoint.transform.position = position;
						position = chasePoint.transform.position;
						position.z = chaseZ;
						chasePoint.transform.position = position;
						object chasePointValue = fielderChasePoint[fielderIndex];
						if (!(chasePointValue is GameObject)) chasePointValue = RuntimeServices.Coerce(chasePointValue, typeof(GameObject));
						GameObject boundaryChasePoint = (GameObject)chasePointValue;
						while (DistanceBetweenTwoVector2(groundCenterPoint, boundaryChasePoint) > groundRadius)
						{
							chaseDistance -= 2;
							chaseX = ballTimingOrigin.transform.position.x + chaseDistance * Mathf.Cos(ballAngle * DEG2RAD);
							chaseZ = ballTimingOrigin.transform.position.z + chaseDistance * Mathf.Sin(ballAngle * DEG2RAD);
							position = chasePoint.transform.position;
							position.x = chaseX;
							chasePoint.transform.position = position;
							position = chasePoint.transform.position;
							position.z = chaseZ;
							chasePoint.transform.position = position;
						}
						clampedToBoundary = true;
					}
					float pickupFrames = 9;
					// This is the distance the ball covers during 9 pickup frames. At 30 frames
					// per second and a horizontalSpeed of 20 that is 6 units, so the fielder must
					// arrive while the ball is still 6 units short.
					float pickupDistance = pickupFrames / animationFPS * horizontalSpeed;
					float runDistance = Vector3.Distance(fielderObject.transform.position, chasePoint.transform.position);
					float runTime = runDistance / fielderSpeed;
					float ballTime = (chaseDistance - pickupDistance) / horizontalSpeed;
					// The else binds to the inner if, so a clamped point goes through neither
					// branch.
					if (!clampedToBoundary) if (!(runTime >= ballTime))
					{
						// The fielder arrives early, so the point steps 1 unit back toward the
						// origin until the fielder would be late. The step after the loop then
						// restores the last point where the fielder still arrives first.
						while (runTime < ballTime)
						{
							chaseDistance -= 1;
							chaseX = ballTimingOrigin.transform.position.x + chaseDistance * Mathf.Cos(ballAngle * DEG2RAD);
							chaseZ = ballTimingOrigin.transform.position.z + chaseDistance * Mathf.Sin(ballAngle * DEG2RAD);
							position = chasePoint.transform.position;
							position.x = chaseX;
							chasePoint.transform.position = position;
							position = chasePoint.transform.position;
							position.z = chaseZ;
							chasePoint.transform.position = position;
							runDistance = Vector3.Distance(fielderObject.transform.position, chasePoint.transform.position);
							runTime = runDistance / fielderSpeed;
							ballTime = (chaseDistance - pickupDistance) / horizontalSpeed;
						}
						chaseDistance += 1;
						chaseX = ballTimingOrigin.transform.position.x + chaseDistance * Mathf.Cos(ballAngle * DEG2RAD);
						chaseZ = ballTimingOrigin.transform.position.z + chaseDistance * Mathf.Sin(ballAngle * DEG2RAD);
						position = chasePoint.transform.position;
						position.x = chaseX;
						chasePoint.transform.position = position;
						position = chasePoint.transform.position;
						position.z = chaseZ;
						chasePoint.transform.position = position;
					}
					else
					{
						object chasePointValue = fielderChasePoint[fielderIndex];
						if (!(chasePointValue is GameObject)) chasePointValue = RuntimeServices.Coerce(chasePointValue, typeof(GameObject));
						GameObject innerChasePoint = (GameObject)chasePointValue;
						// The fielder arrives late, so the point steps outward 1 unit at a time
						// until the run time no longer exceeds the ball time, or the point comes
						// within 3 units of groundRadius.
						while (!(runTime <= ballTime) && DistanceBetweenTwoVector2(groundCenterPoint, innerChasePoint) < groundRadius - 3)
						{
							chaseDistance += 1;
							chaseX = ballTimingOrigin.transform.position.x + chaseDistance * Mathf.Cos(ballAngle * DEG2RAD);
							chaseZ = ballTimingOrigin.transform.position.z + chaseDistance * Mathf.Sin(ballAngle * DEG2RAD);
							position = chasePoint.transform.position;
							position.x = chaseX;
							chasePoint.transform.position = position;
							position = chasePoint.transform.position;
							position.z = chaseZ;
							chasePoint.transform.position = position;
							runDistance = Vector3.Distance(fielderObject.transform.position, chasePoint.transform.position);
							runTime = runDistance / fielderSpeed;
							ballTime = (chaseDistance - pickupDistance) / horizontalSpeed;
						}
					}
					// Keeps the shortest chase distance that lies beyond the first bounce as
					// shortestBallPickupDistance.
					if (!(chaseDistance <= ballTimingFirstBounceDistance) && !(chaseDistance >= shortestBallPickupDistance)) shortestBallPickupDistance = chaseDistance;
				}
			}
		}
	}
	public virtual void makeFieldersToCelebrate(GameObject fielderToAvoid)
	{
		GameObject fielderObject = null;
		for (int index = 1; index <= noOfFielders; index++)
		{
			fielderObject = fielder[index] as GameObject;
			// Cast to UnityEngine.Object so Unity's object equality decides which fielder is
			// skipped.
			if ((UnityEngine.Object)fielderObject != (UnityEngine.Object)fielderToAvoid)
			{
				fielderObject.animation.Play("appeal");
				// A random speed between 1.3 and 2.3 keeps the appeals from playing in unison.
				fielderObject.animation["appeal"].speed = 1.3f + UnityEngine.Random.Range(0f, 1f);
			}
		}
	}
}
