/*
 * Abstract serializable warning tied to a disclosure identifier, which is passed to the base with
 * the message and also kept here. GetObjectData writes it under "Id", and the serialization
 * constructor reads that same key back, so the two names must match.
 */
using System;
using System.Runtime.Serialization;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.PersonalDataDisclosures {
  [Serializable]
  public abstract class PersonalDataDisclosuresWarning : EVRIVIKWarning {
    private IIdentifier m_id;

    /// <summary>
    /// Leaves the identifier null.
    /// </summary>
    protected PersonalDataDisclosuresWarning()
      : base() {
    }

    public PersonalDataDisclosuresWarning(IIdentifier id, string msg)
      : base(msg, id) {
      m_id = id;
    }

    protected PersonalDataDisclosuresWarning(SerializationInfo info, StreamingContext context)
      : base(info, context) {
      m_id = (IIdentifier)info.GetValue("Id", typeof(IIdentifier));
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
      base.GetObjectData(info, ctxt);

      info.AddValue("Id", Id);
    }

    public IIdentifier Id {
      get { return m_id; }
    }
  }
}
