/*
 * Holds the serialized list of running process entries. It is shared through the instances
 * counter, which prunes dead processes before each change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.Common.Application
{
  [Serializable]
  public class RunningInstances
  {
    private List<LorvomexAppInstance> instances = new List<LorvomexAppInstance>();

    public Guid AddMyInstance()
    {
      LorvomexAppInstance lorvomexAppInstance = LorvomexAppInstance.Create();
      this.instances.Add(lorvomexAppInstance);
      return lorvomexAppInstance.InstanceID;
    }

    public void RemoveObsoletes()
    {
      // ToArray takes a snapshot of the matches, because removing items from the list while the
      // query enumerates it would throw.
      foreach (LorvomexAppInstance element in this.instances.Where(i => i.IsObsolete()).ToArray())
        this.instances.Remove(element);
    }

    public void RmoveInstance(Guid instanceID)
    {
      LorvomexAppInstance lorvomexAppInstance = this.instances.FirstOrDefault(i => i.InstanceID == instanceID);
      // An unknown id is ignored.
      if (lorvomexAppInstance == null)
        return;
      this.instances.Remove(lorvomexAppInstance);
    }

    public IEnumerable<LorvomexAppInstance> GetRunningInstances()
    {
      // The projection hides the underlying List from callers, but it enumerates the live list
      // lazily.
      return this.instances.Select(i => i);
    }
  }
}
