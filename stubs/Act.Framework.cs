// Stand-in for the CRM host's data API (Act.Framework, Act.Shared). The host's database is not rebuilt here: each
// record kind keeps its fields and records in memory. SetValue stages a value, Update() saves it, and a field
// refuses a value longer than its length, as the host does.
using System;
using System.Collections;
using System.Collections.Generic;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.Framework.Entities;
using Act.Framework.Groups;
using Act.Framework.MutableEntities;
using Act.Framework.Opportunities;
using Act.Shared;
using Act.Shared.Collections;

namespace Act.Framework
{
    public class ActFramework
    {
        public ActFramework()
        {
            Contacts = new ContactManager();
            Companies = new CompanyManager();
            Groups = new GroupManager();
            Opportunities = new OpportunityManager();
        }

        public ContactManager Contacts { get; private set; }

        public CompanyManager Companies { get; private set; }

        public GroupManager Groups { get; private set; }

        public OpportunityManager Opportunities { get; private set; }
    }
}

namespace Act.Framework.Entities
{
    // The fields and records of one record kind.
    public abstract class EntityManager
    {
        private readonly List<MutableEntityFieldDescriptor> fields = new List<MutableEntityFieldDescriptor>();

        private readonly List<MutableEntity> records = new List<MutableEntity>();

        public MutableEntityFieldDescriptor AddField(string displayName, int length, bool isReadOnly)
        {
            MutableEntityFieldDescriptor field = new MutableEntityFieldDescriptor(displayName, length, isReadOnly);
            fields.Add(field);
            return field;
        }

        public MutableEntity AddRecord()
        {
            MutableEntity record = new MutableEntity(this);
            records.Add(record);
            return record;
        }

        // Another user deletes the record: a lookup may still hold it, but it can no longer be saved.
        public void DeleteRecord(MutableEntity record)
        {
            records.Remove(record);
        }

        public MutableEntityFieldDescriptor[] GetMutableEntityFieldDescriptors()
        {
            return fields.ToArray();
        }

        internal bool Holds(MutableEntity record)
        {
            return records.Contains(record);
        }

        // The records in the order they were added: the plug-in asks for no sorting.
        public MutableEntityList GetRecords()
        {
            return new MutableEntityList(records);
        }
    }
}

namespace Act.Framework.MutableEntities
{
    public class MutableEntity
    {
        private readonly EntityManager manager;

        private readonly Dictionary<MutableEntityFieldDescriptor, object> staged = new Dictionary<MutableEntityFieldDescriptor, object>();

        private readonly Dictionary<MutableEntityFieldDescriptor, object> saved = new Dictionary<MutableEntityFieldDescriptor, object>();

        internal MutableEntity(EntityManager manager)
        {
            this.manager = manager;
            ID = Guid.NewGuid();
        }

        public Guid ID { get; private set; }

        // Saves the staged values.
        public void Update()
        {
            if (!manager.Holds(this))
            {
                throw new InvalidOperationException("The record " + ID + " is no longer in the database.");
            }
            foreach (KeyValuePair<MutableEntityFieldDescriptor, object> value in staged)
            {
                saved[value.Key] = value.Value;
            }
            staged.Clear();
        }

        internal void Stage(MutableEntityFieldDescriptor field, object value)
        {
            staged[field] = value;
        }

        internal object Saved(MutableEntityFieldDescriptor field)
        {
            object value;
            saved.TryGetValue(field, out value);
            return value;
        }
    }

    public class MutableEntityFieldDescriptor
    {
        internal MutableEntityFieldDescriptor(string displayName, int length, bool isReadOnly)
        {
            DisplayName = displayName;
            Length = length;
            IsReadOnly = isReadOnly;
        }

        public string DisplayName { get; private set; }

        public int Length { get; private set; }

        public bool IsReadOnly { get; private set; }

        public void SetValue(MutableEntity entity, object value)
        {
            string text = Convert.ToString(value);
            if (text.Length > Length)
            {
                throw new FieldLengthException(DisplayName, Length);
            }
            entity.Stage(this, value);
        }

        // The saved value, or null.
        public object GetValue(MutableEntity entity)
        {
            return entity.Saved(this);
        }
    }

    public class MutableEntityList : IEnumerable
    {
        private readonly List<MutableEntity> entities;

        public MutableEntityList(IEnumerable<MutableEntity> entities)
        {
            this.entities = new List<MutableEntity>(entities);
        }

        public int Count
        {
            get { return entities.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return entities.GetEnumerator();
        }
    }
}

namespace Act.Framework.Contacts
{
    public class ContactManager : EntityManager
    {
        public MutableEntityFieldDescriptor[] GetContactFieldDescriptors()
        {
            return GetMutableEntityFieldDescriptors();
        }

        public MutableEntityList GetContacts(SortCriteria[] sortCriteria)
        {
            return GetRecords();
        }
    }
}

namespace Act.Framework.Companies
{
    public class CompanyManager : EntityManager
    {
        public MutableEntityFieldDescriptor[] GetCompanyFieldDescriptors()
        {
            return GetMutableEntityFieldDescriptors();
        }

        public MutableEntityList GetCompanies(SortCriteria[] sortCriteria)
        {
            return GetRecords();
        }
    }
}

namespace Act.Framework.Groups
{
    public class GroupManager : EntityManager
    {
        public MutableEntityFieldDescriptor[] GetGroupFieldDescriptors()
        {
            return GetMutableEntityFieldDescriptors();
        }

        public MutableEntityList GetGroups(SortCriteria[] sortCriteria)
        {
            return GetRecords();
        }
    }
}

namespace Act.Framework.Opportunities
{
    public class OpportunityManager : EntityManager
    {
        public MutableEntityList GetOpportunities(SortCriteria[] sortCriteria)
        {
            return GetRecords();
        }
    }
}

namespace Act.Shared
{
    // The host refuses a value longer than its field.
    public class FieldLengthException : Exception
    {
        public FieldLengthException(string field, int length) : base("The value is longer than the " + length + " characters of the field " + field + ".")
        {
        }
    }
}

namespace Act.Shared.Collections
{
    // How a list of records is sorted; the plug-in passes none.
    public class SortCriteria
    {
    }
}
