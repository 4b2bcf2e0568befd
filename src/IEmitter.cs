/*
 * Declares an emitter contract covering creation, update, and collision callbacks for parent and
 * child bullets.
 */
using UnityEngine;


public interface IEmitter
{
    void Create();
    void SonBulletCollide(Transform sonbullet, Transform collidetarget);
    void FatherBulletCollide(Transform collidetarget);
    void Update();
}
