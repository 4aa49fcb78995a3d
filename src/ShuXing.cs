/// <summary>
/// 宠物的属性
/// </summary>
public enum ShuXing {
    /// <summary>
    /// Wu takes the default value 0, so an unassigned ShuXing field or default(ShuXing) reads as
    /// Wu.
    /// </summary>
    Wu,                                                          //  无
    Feng,                                                        //  风
    Huo,                                                         //  火
    Shui,                                                        //  水
    Di,                                                          //  地
    Guang,                                                       //  光
    /// <summary>
    /// An is implicitly 6 because values follow declaration order, so inserting or reordering
    /// members changes the numbers of those after them.
    /// </summary>
    An                                                           //  暗
}
