// Stand-in for the CSLA 1.x base classes (namespaces CSLA and CSLA.Security) that the
// field-service server's business layer is built on. No registry serves CSLA 1.x; only the
// members the add-in calls. A record is dirty when it differs from what was fetched or saved,
// and its rules are checked whenever they are asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;

namespace CSLA
{
    [Serializable]
    public class Rule
    {
        internal Rule(string property, string description)
        {
            Property = property;
            Description = description;
        }

        public string Property { get; private set; }

        /// <summary>"key,arg,arg" text that the add-in localizes.</summary>
        public string Description { get; private set; }
    }

    public class BrokenRulesCollection : BindingList<Rule>
    {
        /// <summary>The rule broken by the property; one with an empty description when none is.</summary>
        public Rule GetRuleForProperty(string property)
        {
            return this.FirstOrDefault(r => r.Property == property) ?? new Rule(property, "");
        }
    }

    [Serializable]
    public abstract class BusinessBase
    {
        [NonSerialized]
        private BrokenRulesCollection m_brokenRules;
        [NonSerialized]
        private byte[] m_snapshot;

        protected BusinessBase()
        {
            IsNew = true;
        }

        public bool IsNew { get; private set; }

        public bool IsDirty
        {
            get { return IsNew || m_snapshot == null || !m_snapshot.SequenceEqual(Serialize(this)); }
        }

        public bool IsValid
        {
            get { return GetBrokenRulesCollection().Count == 0; }
        }

        public virtual bool IsSavable
        {
            get { return IsValid && IsDirty; }
        }

        public string BrokenRulesText
        {
            get { return string.Join("|", GetBrokenRulesCollection().Select(r => r.Description)); }
        }

        /// <summary>The rules broken now; the collection tells its listeners of each change.</summary>
        public BrokenRulesCollection GetBrokenRulesCollection()
        {
            if (m_brokenRules == null)
                m_brokenRules = new BrokenRulesCollection();
            List<Rule> now = new List<Rule>();
            CheckRules(now);
            if (!now.Select(r => r.Description).SequenceEqual(m_brokenRules.Select(r => r.Description)))
            {
                m_brokenRules.Clear();
                foreach (Rule rule in now)
                    m_brokenRules.Add(rule);
            }
            return m_brokenRules;
        }

        /// <summary>Adds a rule for each required value that is missing.</summary>
        protected abstract void CheckRules(List<Rule> broken);

        protected static void Require(List<Rule> broken, string property, string label, bool present)
        {
            if (!present)
                broken.Add(new Rule(property, "Error.Object.RequiredFieldEmpty," + label));
        }

        public void ApplyEdit()
        {
        }

        /// <summary>Stores a copy of the record and returns this record, no longer new.</summary>
        public virtual BusinessBase Save()
        {
            if (!IsValid)
                throw new InvalidOperationException("Object is not valid and can not be saved: " + BrokenRulesText);
            OnSaving();
            IsNew = false;
            GARRATO.AyaNova.BLL.Store.Put(this);
            MarkOld();
            return this;
        }

        protected virtual void OnSaving()
        {
        }

        /// <summary>A fetched copy: not new and not dirty.</summary>
        internal BusinessBase Fetched()
        {
            BusinessBase copy = (BusinessBase)Deserialize(Serialize(this));
            copy.IsNew = false;
            copy.MarkOld();
            return copy;
        }

        private void MarkOld()
        {
            m_snapshot = Serialize(this);
        }

        private static byte[] Serialize(object o)
        {
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, o);
            return stream.ToArray();
        }

        private static object Deserialize(byte[] bytes)
        {
            return new BinaryFormatter().Deserialize(new MemoryStream(bytes));
        }
    }

    /// <summary>A read-only list of id/name pairs.</summary>
    public class NameValueList
    {
        public NameValueList()
        {
            BindableList = new List<DictionaryEntry>();
        }

        /// <summary>Key: the id as text; Value: the name.</summary>
        public List<DictionaryEntry> BindableList { get; private set; }

        public int Count
        {
            get { return BindableList.Count; }
        }
    }
}

namespace CSLA.Security
{
    public class BusinessIdentity : IIdentity
    {
        internal BusinessIdentity(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string AuthenticationType { get { return "CSLA"; } }
        public bool IsAuthenticated { get { return true; } }
    }

    /// <summary>The principal of a user whose password matched.</summary>
    public class BusinessPrincipal : IPrincipal
    {
        public BusinessPrincipal(Guid id, string name)
        {
            ID = id;
            Identity = new BusinessIdentity(name);
        }

        public Guid ID { get; private set; }
        public IIdentity Identity { get; private set; }

        public bool IsInRole(string role)
        {
            return false;
        }
    }
}
