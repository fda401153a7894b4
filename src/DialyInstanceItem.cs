/*
 * Orders daily instances for display: those the role's level has unlocked come before locked ones.
 * Within each group, a higher openLv comes first, and a higher ID comes first when the levels are
 * equal.
 */
using UnityEngine;
using StormFile;
public class DialyInstanceItem : System.IComparable {
    public DailyInstanceTemplateVO instance;
    public BattleNormalSetVO battleNoramlSet;
    /// <summary>
    /// 优先级
    /// 1已通过
    /// 2可以进攻
    /// 3等级不可以进攻
    /// 仍然按照常用的排序规则，只是如果优先级不一样，则输出结果
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public int CompareTo(object obj) {

        // The level is read on every comparison, so it must not change while a sort is running.
        int roleLv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        DialyInstanceItem con = (DialyInstanceItem)obj;
        // Both unlocked: the comparisons are negated, so larger values sort first. With A at
        // openLv 20 and B at 25, -(20.CompareTo(25)) = 1, so B goes before A.
        if (instance.openLv <= roleLv && con.instance.openLv <= roleLv) {
            if (instance.openLv == con.instance.openLv) {
                return -instance.ID.CompareTo(con.instance.ID);
            } else {
                return -instance.openLv.CompareTo(con.instance.openLv);
            }
        } else if (instance.openLv > roleLv && con.instance.openLv <= roleLv) {
            return 1;
        } else if (instance.openLv <= roleLv && con.instance.openLv > roleLv) {
            return -1;
        } else {
            // Both locked: same descending order as the unlocked case.
            if (instance.openLv == con.instance.openLv) {
                return -instance.ID.CompareTo(con.instance.ID);
            } else {
                return -instance.openLv.CompareTo(con.instance.openLv);
            }
        }
    }
}
