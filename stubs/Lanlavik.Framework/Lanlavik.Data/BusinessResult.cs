// Stand-in for the maker's framework (Lanlavik.Data): the result of a business operation, which
// collects violations (errors and warnings) and is a success only while it holds no error.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    public enum BusinessViolationLevel
    {
        None,
        Warning,
        Error,
        /// <summary>The same level as Error, under the name some callers use.</summary>
        ERREUR = Error,
        /// <summary>An error raised at once: counts as Error (the result is not a success).</summary>
        Immediate = Error,
        /// <summary>A blocking error: counts as Error (the result is not a success).</summary>
        FatalError = Error,
        /// <summary>A fatal error (the inventory rules' name): counts as Error.</summary>
        Fatal = Error,
        /// <summary>A business rule broken; it blocks like an error.</summary>
        Job = Error,
        /// <summary>A violation that stops the operation; it blocks like an error.</summary>
        Blocking = Error,
        /// <summary>An error (the movement-title entry's name): counts as Error.</summary>
        IsError = Error,
        /// <summary>Information for the user: neither a warning nor an error.</summary>
        Message,
        /// <summary>The same level as Warning, under the name some callers use.</summary>
        BusinessWarning = Warning,
        ValidationWarning = Warning,
        /// <summary>Inconsistent data: it blocks like an error.</summary>
        Inconsistency = Error,
        /// <summary>A violation that breaks the entry (the till's tickets-and-invoices printout: no document type chosen): it blocks like an error.</summary>
        Breaking = Error,
        /// <summary>Information for the user (the till ticket's name), as Message.</summary>
        Info = Message,
        /// <summary>A critical violation: it blocks like an error.</summary>
        Critique = Error,
        // named by callers; no file shows its code
        Incoherency = 4,
        /// <summary>A violation that stops the save (HabillageService): it blocks like an error.</summary>
        Stopping = Error,
        /// <summary>The same levels as Error and Warning, under the capitalised names the cellar register screen uses.</summary>
        ERROR = Error,
        WARNING = Warning,
        /// <summary>An alert raised to the native side (InitBaseSQLInteropService: a missing path): it blocks like an error.</summary>
        Alert = Error,
        // named by callers (part 005's DRM liquidation entry); no file shows its code: a value refused blocks like an error
        Rejection = Error,
        // named by callers; no file shows its code: a hint for the user, neither a warning nor an error
        Tips = 5,
        /// <summary>A blocking error (the regional settings' checks): counts as Error.</summary>
        BlockingError = Error,
        /// <summary>An error on the whole entry (the till identification's missing code, company or wrong password): counts as Error.</summary>
        GlobalError = Error,
        // names the inventory entry gives an error and a missing required value: both block like an error
        ErrorLevel = Error,
        Mandatory = Error,
        // named by the customer/supplier record's module: information for the user, as Message
        Information = Message,
        // names the till settings give a blocking error: both block like an error
        Critical = Error,
        CriticalError = Error,
        // the name the till's opening gives a refused amount: it blocks like an error
        Major = Error,
        // named by the blend entry (015: the success message a save leaves); no file shows its code: neither a warning nor an error
        Succes = 6,
        // named by the GC/excise stock justification (a violation the user confirms); no file shows its code
        Confirmation = 7,
        // named by the disgorging entry (015: a destination equal to its origin, refused at once): it blocks like an error
        Forced = Error,
    }

    [DataContract]
    public partial class BusinessViolation
    {
        [DataMember] public int ErrorKind { get; set; }
        [DataMember] public BusinessViolationLevel Level { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public string PropertyName { get; set; }

        public override string ToString()
        {
            return Message;
        }
    }

    [CollectionDataContract]
    public partial class RuleViolationCollection : List<BusinessViolation>
    {
        internal BusinessResult Owner { get; set; }

        public BusinessViolation Add(int errorKind, BusinessViolationLevel level, string message, params object[] args)
        {
            var violation = new BusinessViolation
            {
                ErrorKind = errorKind,
                Level = level,
                Arguments = args,
                IdResource = message,
                Message = args != null && args.Length > 0 && message != null ? string.Format(message, args) : message,
            };
            Add(violation);
            return violation;
        }

        public new void Add(BusinessViolation violation)
        {
            base.Add(violation);
            if (Owner != null && Owner.Parent != null)
            {
                Owner.Parent.Violations.Add(violation);
            }
        }

        public void Merge(IEnumerable<BusinessViolation> violations)
        {
            foreach (var violation in violations.ToList())
            {
                Add(violation);
            }
        }
    }

    /// <summary>The results kept per entity; each one's violations also count in its owner.</summary>
    public partial class EntitiesResults
    {
        private readonly BusinessResult _owner;
        private readonly Dictionary<object, BusinessResult> _results = new Dictionary<object, BusinessResult>();

        internal EntitiesResults(BusinessResult owner)
        {
            _owner = owner;
        }

        public EntityRef this[object entity]
        {
            get
            {
                BusinessResult result;
                if (!_results.TryGetValue(entity, out result))
                {
                    result = new EntityRef(entity) { Parent = _owner };
                    _results.Add(entity, result);
                }
                return (EntityRef)result;
            }
        }

        public IEnumerable<object> Keys
        {
            get { return _results.Keys; }
        }
    }

    [DataContract]
    [KnownType("KnownTypes")]
    public partial class BusinessResult
    {
        private RuleViolationCollection _violations;
        private EntitiesResults _entitiesRef;

        public BusinessResult()
        {
        }

        internal BusinessResult Parent { get; set; }

        [DataMember]
        public RuleViolationCollection Violations
        {
            get
            {
                if (_violations == null)
                {
                    _violations = new RuleViolationCollection();
                }
                _violations.Owner = this;
                return _violations;
            }
            set { _violations = value; }
        }

        public EntitiesResults EntitiesRef
        {
            get { return _entitiesRef ?? (_entitiesRef = new EntitiesResults(this)); }
        }

        public bool IsSuccess
        {
            get { return !Violations.Any(v => v.Level == BusinessViolationLevel.Error); }
        }

        public bool IsNotSuccess
        {
            get { return !IsSuccess; }
        }

        public BusinessViolation AddError(int errorKind, string message, params object[] args)
        {
            return Violations.Add(errorKind, BusinessViolationLevel.Error, message, args);
        }

        public BusinessViolation AddError<T>(Expression<Func<T>> property, int errorKind, string message, params object[] args)
        {
            var violation = AddError(errorKind, message, args);
            violation.PropertyName = PropertyName(property);
            return violation;
        }

        public BusinessViolation AddWarning(int errorKind, string message, params object[] args)
        {
            return Violations.Add(errorKind, BusinessViolationLevel.Warning, message, args);
        }

        public BusinessViolation AddWarning<T>(Expression<Func<T>> property, int errorKind, string message, params object[] args)
        {
            var violation = AddWarning(errorKind, message, args);
            violation.PropertyName = PropertyName(property);
            return violation;
        }

        public bool HasViolations(int errorKind)
        {
            return Violations.Any(v => v.ErrorKind == errorKind);
        }

        /// <summary>Adds the other result's violations to this one; returns this one.</summary>
        public BusinessResult Merge(BusinessResult other)
        {
            if (other != null && !ReferenceEquals(other, this))
            {
                Violations.Merge(other.Violations);
            }
            return this;
        }

        private static string PropertyName(LambdaExpression property)
        {
            var member = property.Body as MemberExpression;
            if (member == null && property.Body is UnaryExpression unary)
            {
                member = unary.Operand as MemberExpression;
            }
            return member != null ? member.Member.Name : null;
        }

        private static IEnumerable<Type> KnownTypes()
        {
            return KnownResultTypes;
        }

        /// <summary>Value types that a service hands back inside a BusinessResult&lt;T&gt;.</summary>
        public static readonly List<Type> KnownResultTypes = new List<Type>();
    }

    [DataContract]
    public partial class BusinessResult<T> : BusinessResult
    {
        public BusinessResult()
        {
        }

        [DataMember]
        public T Value { get; set; }
    }
}
