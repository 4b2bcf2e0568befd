using UnityEngine;


public interface IEmitter
{
    // Methods
    void Create();
    void SonBulletCollide(Transform sonbullet, Transform collidetarget);
    void FatherBulletCollide(Transform collidetarget);
    void Update();
}
