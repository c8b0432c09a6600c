/*
 * Waits DelaySeconds after Start, then adds RewardAmount once to the shared star count without
 * saving it.
 */
using System;

[Serializable]
public class starsaddtest : UnityEngine.MonoBehaviour
{
    public int RewardAmount;
    public float DelaySeconds;

    public virtual System.Collections.IEnumerator Start()
    {
        yield return new UnityEngine.WaitForSeconds(DelaySeconds);
        stars.now = (stars.now + RewardAmount);
    }

    public virtual void Update()
    {
    }
}
