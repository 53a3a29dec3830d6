/*
 * Lists object kinds; geometry, with value zero, is the only one.
 */
using System;

namespace TALDANEX.Entities.BaseEntityClass
{
    [Serializable()]
    public enum ObjectTypeEnum
    {
        otGeometry = 0
    }
}
