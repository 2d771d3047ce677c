/*
 * Tags a goal with its stage number, which DiscussGoalCheck treats as first when 0.
 */
using UnityEngine;

public class GoalStage : MonoBehaviour
{
    public float stage;
}
