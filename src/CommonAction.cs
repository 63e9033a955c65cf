using UnityEngine;

/// <summary>
/// Actions every character implements.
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
