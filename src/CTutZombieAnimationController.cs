/*
 * Sets parameters on one tutorial zombie's Animator. The private handlers have no caller in this
 * class, so they are reached by name, the way Unity animation events or messages call them.
 */
using UnityEngine;
using Beebyte.Obfuscator;
using SolvoTix;

[SkipRename]
public class CTutZombieAnimationController : MonoBehaviour
{
    [SerializeField] private Animator TutZombieAnimator;

    void Start()
    {
        // Dead starts true, so the zombie stays down until animation_Getup sets it false.
        TutZombieAnimator.SetBool("Dead", true);
    }

    [Beebyte.Obfuscator.SkipRename]
    private void animation_StartWalking()
    {
        TutZombieAnimator.SetFloat("Speed", 1f);
    }

    [Beebyte.Obfuscator.SkipRename]
    private void animation_Death()
    {
        TutZombieAnimator.SetBool("Dead", true);
    }

    [Beebyte.Obfuscator.SkipRename]
    private void animation_Getup()
    {
        TutZombieAnimator.SetBool("Dead", false);
    }

    [Beebyte.Obfuscator.SkipRename]
    private void animation_Attack()
    {
        TutZombieAnimator.SetTrigger("Attack");
    }
}
