/*
 * Persisted person entity whose details live in a separate HumanDescription object. The
 * description is kept in an NHibernate-mapped set and exposed as a single value through GetSingle
 * and SetSingle. It is saved in the same session before the base class handles the remaining
 * dependences. ToString formats the name parts from the description, or gives an empty string when
 * there is none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Event;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Garnebex.Courier.Common.GarnebexApi;

namespace Garnebex.Courier.Common.DomainsLayer.HumanDomain
{
  [Serializable]
  public class Human : Entity, IHuman
  {
    public override string ToString()
    {
      return Description == null ? string.Empty : ServiceFunctions.GetUserString(Description.LastName, Description.FirstName, Description.MiddleName);
    }

    [NHibernateMappedMember]
    private readonly ISet<HumanDescription> humanDescriptionSet = new HashSet<HumanDescription>();

    public virtual HumanDescription Description
    {
      get
      {
        return humanDescriptionSet.GetSingle(false);
      }
      set
      {
        humanDescriptionSet.SetSingle(value);
      }
    }

    protected override void PreSaveOrUpdateDependences(NHibernate.ISession session, CustomSaveOrAndUpdateEventListenerType listenerType)
    {
      // A null description is skipped, so a Human can be saved without one.
      if (Description != null)
        session.SaveOrUpdate(Description);

      base.PreSaveOrUpdateDependences(session, listenerType);
    }

    public override void AcceptVisitor(IVisitor visitor)
    {
      if (visitor == null)
        throw new ArgumentNullException("visitor");

      visitor.Visit(this);
    }
  }
}
