using UnityEngine;

/// <summary>
/// Actions every character implements; comments above members keep their own wording.
/// </summary>
public interface CommonAction
{
    //  afraid
    void Afraid();
    //  has hit, fart
    void HitGagging();
    //  hit
    void HitFart();
    //  dead
    void Dead();

    void OneHit();

    void Attack();

}
