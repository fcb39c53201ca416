using System;

namespace Garnebex.Courier.Common.CourierCommon.EntityStates
{
    /// <summary>
    /// Short description of an entity as handed out by the data layer.
    /// </summary>
    [Serializable]
    public class EntityDescriptionDto
    {
    }
}
