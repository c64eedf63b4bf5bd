/*
 * Multiplies bullet damage for this collider, hands it to a DamageManager with the hit force, shot
 * distance and Suffix, then plays hit audio and runs the base hit handling.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]

public class Hit_Head : AS_BulletHiter
{
    public float DamageMult = 3;
    public int Suffix; //相应衣服的标识符
    public DamageManager damageManage; //血量管理器（总得有个血量和死亡判定的地方） 

    //有个小问题，就是比起敌人自身伤害值要乘以DamageMult倍
    //伤害仍然建立在距离上

    void Start()
    {
        if (damageManage == null)//确保一个tank物体只有一个健康管理
        {
            // If none is assigned in the Inspector, the DamageManager on RootObject is used; if
            // that also returns none, OnHit skips damage.
            damageManage = RootObject.GetComponent<DamageManager>();
        }
    }
    /// <summary>
    /// 实现hit方法，其余空的，但是不能删掉
    /// </summary>
    /// <param name="hit"></param>射线
    /// <param name="bullet"></param>子弹
    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        float distance = Vector3.Distance(bullet.pointShoot, hit.point);//击中距离为子弹发射点和子弹击中地点的距离

        if (damageManage)//计算和决定伤害值
        {
            // Example: bullet Damage 25 with DamageMult 3 gives 75; the int cast drops any
            // fractional part.
            int damage = (int)(bullet.Damage * DamageMult);

            damageManage.ApplyDamage(damage, bullet.transform.forward * bullet.HitForce, distance, this.Suffix);
        }

        AddAudio(hit.point);

        base.OnHit(hit, bullet);
    }

}
