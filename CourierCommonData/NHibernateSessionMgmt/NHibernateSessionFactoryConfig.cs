namespace Garnebex.Courier.Common.CourierCommonData.NHibernateSessionMgmt
{
    /// <summary>
    /// Session factory settings handed to the data layer.
    /// </summary>
    public class NHibernateSessionFactoryConfig
    {
    }
}
