/*
 * Holds parsed session token parameters. The constructor always creates CommonParameters, then
 * creates WebUserSession or ControllerSession according to the session type and leaves the other
 * null. Because the setters are private, the branch chosen at construction cannot change later.
 * SessionTokenParametersConverter decides what to write by checking whether WebUserSession is
 * null.
 */
namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.SessionTokens
{
    public class SessionTokenParametersDto
    {
        public SessionTokenParametersDto(SessionType sessionType)
        {
            CommonParameters = new CommonParametersDto();
            // An enum value other than the two named ones matches no case, which leaves both
            // session objects null.
            switch (sessionType)
            {
                case SessionType.WebUserSession:
                    WebUserSession = new WebUserSessionDto();
                    break;
                case SessionType.ControllerSession:
                    ControllerSession = new ControllerSessionDto();
                    break;
            }
        }

        public CommonParametersDto CommonParameters { get; private set; }

        public WebUserSessionDto WebUserSession { get; private set; }
        public ControllerSessionDto ControllerSession { get; private set; }

        public class CommonParametersDto
        {
        }

        public class WebUserSessionDto
        {
            public bool EventsSubscribtion { get; set; }

            public bool StatesSubscribtion { get; set; }
        }

        public class ControllerSessionDto
        {
        }

        public enum SessionType
        {
            WebUserSession,
            ControllerSession
        }
    }
}
