// Stands in for the maker's edit of a view (Lanlavik.Windows.Data.Internal.ViewBase: BeginEdit, EndEdit, CancelEdit,
// EditState, IsEditing, IsAdding, IsAdded, IsModified, CheckBusinessWarning) and the entity lists of a list module
// (CurrentEntities, AddedEntities, ModifiedEntities, DeletedEntities): BeginEdit keeps the entity's values, which
// CancelEdit puts back; a new entity (added by the module or a list) is Adding, then Added once its edit ends;
// an item module's edit is the one of its current item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        private EditState _editState, _stateBeforeEdit;
        private bool _isNew;
        private Dictionary<PropertyInfo, object> _valuesBeforeEdit;

        /// <summary>The object whose values an edit keeps and puts back (the view's entity).</summary>
        protected virtual object EditedObject { get { return null; } }

        public virtual EditState EditState { get { return _editState; } }
        public virtual bool IsEditing { get { return EditState == EditState.Adding || EditState == EditState.Editing; } }
        public bool IsAdding { get { return EditState == EditState.Adding; } }
        public bool IsAdded { get { return EditState == EditState.Added; } }
        public bool IsModified { get { return EditState == EditState.Edited || EditState == EditState.Added; } }

        /// <summary>The view shows a new entity (not yet saved).</summary>
        internal void MarkAsNew() { _isNew = true; _editState = EditState.None; }

        public virtual void BeginEdit()
        {
            if (IsEditing) return;
            // a handler of the view's PreviewEdit may refuse the edit
            if (PropertyDescription.EntityInstancePreviewEdit.Raise(this)) return;
            _stateBeforeEdit = _editState;
            var edited = EditedObject;
            _valuesBeforeEdit = edited == null ? null : edited.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToDictionary(p => p, p => p.GetValue(edited, null));
            _editState = _isNew ? EditState.Adding : EditState.Editing;
            BeginEditInternal(_editState);
            OnPropertyChanged("IsEditing");
            // the view's Edit, then its module's (a list module is in edit while one of its items is)
            PropertyDescription.EntityInstanceEdition.Raise(this);
            if (Module != null && !ReferenceEquals(Module, this)) PropertyDescription.EntityInstanceEdition.Raise(Module);
            // an item module is told which of its views started the edit
            var declencheur = Module as Lanlavik.Windows.Data.IEditionDeclencheeParUneVue;
            if (declencheur != null && !ReferenceEquals(Module, this)) declencheur.EditionDeclenchee(this);
        }

        public virtual void EndEdit()
        {
            if (!IsEditing) return;
            _editState = _editState == EditState.Adding ? EditState.Added : EditState.Edited;
            _valuesBeforeEdit = null;
            OnPropertyChanged("IsEditing");
        }

        public virtual void CancelEdit()
        {
            if (!IsEditing) return;
            IsCancelingEdit = true;
            try { CancelEditInternal(); }
            finally { IsCancelingEdit = false; }
        }

        /// <summary>True while the view's edit is being cancelled (its values put back).</summary>
        public bool IsCancelingEdit { get; private set; }

        /// <summary>Puts back the values the edit kept (a view adds what its cancel also undoes).</summary>
        protected virtual void CancelEditInternal()
        {
            var edited = EditedObject;
            if (edited != null && _valuesBeforeEdit != null)
                foreach (var pair in _valuesBeforeEdit) pair.Key.SetValue(edited, pair.Value, null);
            _valuesBeforeEdit = null;
            _editState = _stateBeforeEdit;
            OnPropertyChanged(string.Empty);
        }

        /// <summary>The view's entity was saved: it is no longer new nor changed.</summary>
        public virtual void AcceptChanges()
        {
            _isNew = false;
            _valuesBeforeEdit = null;
            _editState = EditState.None;
            OnPropertyChanged("IsEditing");
        }

        /// <summary>Shows a warning made of this error kind and message (a resource key) with its arguments.</summary>
        public void CheckBusinessWarning(int errorKind, string message, params object[] args)
        {
            var result = new BusinessResult();
            result.AddWarning(errorKind, message, args);
            ThrowBusinessResult(result);
        }

        /// <summary>Shows a warning on this property.</summary>
        public void CheckBusinessWarning<T>(Expression<Func<T>> property, int errorKind, string message, params object[] args)
        {
            var result = new BusinessResult();
            result.AddWarning(property, errorKind, message, args);
            ThrowBusinessResult(result);
        }
    }
}

namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        protected override object EditedObject { get { return Entity; } }
    }

    public abstract partial class UIItemModule<TEntity, TView>
    {
        public override EditState EditState { get { return CurrentItem.EditState; } }
        public override bool IsEditing { get { return CurrentItem.IsEditing; } }
        public override void BeginEdit() { CurrentItem.BeginEdit(); }
        public override void EndEdit() { CurrentItem.EndEdit(); }
        public override void CancelEdit() { BeginClearCancelEdit(); CurrentItem.CancelEdit(); }
        public override void AcceptChanges() { CurrentItem.AcceptChanges(); }
    }

    public abstract partial class UIListModule<TEntity, TView>
    {
        private readonly List<TEntity> _deletedEntities = new List<TEntity>();
        private EntityList _currentEntities;

        /// <summary>A new view of a new entity of the list.</summary>
        internal TView NewView()
        {
            var view = CreerVue(this, null);
            view.MarkAsNew();
            view.Entity = new TEntity();
            return view;
        }

        /// <summary>The entities shown, as a list whose changes show in the list's views.</summary>
        public EntityList CurrentEntities { get { return _currentEntities ?? (_currentEntities = new EntityList(this)); } }

        /// <summary>The new entities of the list (not yet saved).</summary>
        public IList<TEntity> AddedEntities { get { return CurrentItems.Where(v => v.IsAdding || v.IsAdded).Select(v => v.Entity).ToList(); } }

        /// <summary>The saved entities of the list that were changed.</summary>
        public IList<TEntity> ModifiedEntities { get { return CurrentItems.Where(v => v.EditState == EditState.Editing || v.EditState == EditState.Edited).Select(v => v.Entity).ToList(); } }

        /// <summary>The saved entities removed from the list (a new one removed is simply dropped).</summary>
        public IList<TEntity> DeletedEntities { get { return _deletedEntities; } }

        /// <summary>Removes a view from the list, keeping its entity among the deleted ones when it was saved.</summary>
        public void RemoveView(TView view)
        {
            if (view == null || !CurrentItems.Remove(view)) return;
            if (!(view.IsAdding || view.IsAdded)) _deletedEntities.Add(view.Entity);
            if (ReferenceEquals(CurrentItem, view)) CurrentItem = CurrentItems.FirstOrDefault();
        }

        /// <summary>The list was saved: no entity is new, changed or deleted any longer.</summary>
        public override void AcceptChanges()
        {
            foreach (var view in CurrentItems) view.AcceptChanges();
            _deletedEntities.Clear();
            base.AcceptChanges();
        }

        public partial class EntityList : IEnumerable<TEntity>
        {
            private readonly UIListModule<TEntity, TView> _module;
            internal EntityList(UIListModule<TEntity, TView> module) { _module = module; }

            public int Count { get { return _module.CurrentItems.Count; } }

            /// <summary>Shows these (saved) entities, forgetting the changes of the list.</summary>
            public void LoadFrom(IEnumerable<TEntity> entities)
            {
                _module._deletedEntities.Clear();
                _module.SetEntities(entities);
            }

            /// <summary>Adds a new entity to the list.</summary>
            public void Add(TEntity entity)
            {
                var view = CreerVue(_module, null);
                view.MarkAsNew();
                view.Entity = entity;
                _module.CurrentItems.Add(view);
            }

            public void AddRange(IEnumerable<TEntity> entities) { foreach (var entity in entities) Add(entity); }

            public bool Remove(TEntity entity)
            {
                var view = _module.CurrentItems.FirstOrDefault(v => ReferenceEquals(v.Entity, entity));
                if (view == null) return false;
                _module.RemoveView(view);
                return true;
            }

            public void Clear() { foreach (var view in _module.CurrentItems.ToList()) _module.RemoveView(view); }

            public IEnumerator<TEntity> GetEnumerator() { return _module.CurrentItems.Select(v => v.Entity).GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }
    }
}
