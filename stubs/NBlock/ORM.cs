// Stand-in for the company framework's data layer (NBlock.Core.ORM, NBlock.Core.ORM.EF): the model
// markers, the repository contract and its Entity Framework implementation.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using NBlock.Core.Ioc;
using NBlock.MVCControl;

namespace NBlock.Core.ORM
{
    public interface IModel
    {
    }

    public interface IAuditable
    {
        string CreateUserId { get; set; }
        string CreateUser { get; set; }
        DateTime CreateDate { get; set; }
        string UpdateUserId { get; set; }
        string UpdateUser { get; set; }
        DateTime UpdateDate { get; set; }
    }

    /// <summary>A node of a tree: FullPath is the ids from the root down to the node itself, joined by dots.</summary>
    public interface ITreeModel
    {
        string Id { get; set; }
        string ParentId { get; set; }
        string FullPath { get; set; }
    }

    public class Pageable<T>
    {
        public IList<T> Items { get; set; }
        public int Total { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }

    public interface IRepository<T> where T : class
    {
        T Find(string id, bool tracking = true);
        T Find(Expression<Func<T, bool>> predicate);
        IQueryable<T> FindAll(Expression<Func<T, bool>> predicate = null, bool tracking = false);
        bool IsExist(Expression<Func<T, bool>> predicate);
        /// <summary>Inserts a new entity, updates one that is stored already.</summary>
        void Save(T entity);
        void Insert(T entity);
        void Update(T entity);
        void Delete(string id);
        void DeleteAll(Expression<Func<T, bool>> predicate);
        Pageable<T> GetPageable(nbPageInfo pager, nbSearchCondition where);
        Pageable<T> GetPageable(nbPageInfo pager, Expression<Func<T, bool>> predicate, nbSearchCondition where);
        void Commit();
    }
}

namespace NBlock.Core.ORM.EF
{
    /// <summary>
    /// A context on the named connection string. Each context made during a web request is listed
    /// in the request, so that DBCommitAttribute can commit them.
    /// </summary>
    public abstract class DbContextBase : DbContext
    {
        internal const string RequestKey = "NBlock.DbContexts";

        protected DbContextBase(string connectionName)
            : base("name=" + connectionName)
        {
            var context = HttpContext.Current;
            if (context == null) return;
            var list = context.Items[RequestKey] as List<DbContext>;
            if (list == null) context.Items[RequestKey] = list = new List<DbContext>();
            list.Add(this);
        }
    }

    /// <summary>
    /// Repository over the context registered (RegisterDbContext) under the connection name. Nothing
    /// is written until Commit.
    /// </summary>
    public class EFRepository<T> : IRepository<T> where T : class
    {
        private static readonly PropertyInfo KeyProperty = typeof(T).GetProperty("Id");
        private readonly string connectionName;

        public EFRepository(string connectionName)
        {
            this.connectionName = connectionName;
        }

        protected DbContext Context
        {
            get { return (DbContext)DependencyResolver.Current.GetService(IocExtensions.ContextTypes[connectionName]); }
        }

        protected DbSet<T> Set
        {
            get { return Context.Set<T>(); }
        }

        private static string KeyOf(T entity)
        {
            return (string)KeyProperty.GetValue(entity, null);
        }

        private static Expression<Func<T, bool>> HasKey(string id)
        {
            var e = Expression.Parameter(typeof(T), "e");
            var value = Expression.Property(Expression.Constant(new Holder { Value = id }), "Value");
            return Expression.Lambda<Func<T, bool>>(Expression.Equal(Expression.Property(e, KeyProperty), value), e);
        }

        public T Find(string id, bool tracking = true)
        {
            if (string.IsNullOrEmpty(id)) return null;
            return (tracking ? Set : Set.AsNoTracking()).FirstOrDefault(HasKey(id));
        }

        public T Find(Expression<Func<T, bool>> predicate)
        {
            return Set.FirstOrDefault(predicate);
        }

        public IQueryable<T> FindAll(Expression<Func<T, bool>> predicate = null, bool tracking = false)
        {
            IQueryable<T> query = tracking ? Set : Set.AsNoTracking();
            return predicate == null ? query : query.Where(predicate);
        }

        public bool IsExist(Expression<Func<T, bool>> predicate)
        {
            return Set.Any(predicate);
        }

        public void Save(T entity)
        {
            var state = Context.Entry(entity).State;
            if (state == EntityState.Added) return;
            var id = KeyOf(entity);
            if (state != EntityState.Detached || Set.Local.Any(e => KeyOf(e) == id) || Set.AsNoTracking().Any(HasKey(id)))
                Update(entity);
            else
                Insert(entity);
        }

        public void Insert(T entity)
        {
            Stamp(entity, true);
            Set.Add(entity);
        }

        public void Update(T entity)
        {
            Stamp(entity, false);
            var entry = Context.Entry(entity);
            if (entry.State == EntityState.Detached)
            {
                var id = KeyOf(entity);
                var local = Set.Local.FirstOrDefault(e => KeyOf(e) == id);
                if (local != null)
                {
                    Context.Entry(local).CurrentValues.SetValues(entity);
                    return;
                }
                Set.Attach(entity);
                entry.State = EntityState.Modified;
            }
            else if (entry.State != EntityState.Added)
            {
                entry.State = EntityState.Modified;
            }
        }

        public void Delete(string id)
        {
            var entity = Find(id);
            if (entity != null) Set.Remove(entity);
        }

        public void DeleteAll(Expression<Func<T, bool>> predicate)
        {
            Set.RemoveRange(Set.Where(predicate).ToList());
        }

        public Pageable<T> GetPageable(nbPageInfo pager, nbSearchCondition where)
        {
            return GetPageable(pager, null, where);
        }

        public Pageable<T> GetPageable(nbPageInfo pager, Expression<Func<T, bool>> predicate, nbSearchCondition where)
        {
            var query = FindAll(predicate);
            var e = Expression.Parameter(typeof(T), "e");
            var field = where == null || string.IsNullOrEmpty(where.Field) ? null : typeof(T).GetProperty(where.Field, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (field != null && field.PropertyType == typeof(string) && !string.IsNullOrEmpty(where.Value))
            {
                var column = Expression.Property(e, field);
                var value = Expression.Property(Expression.Constant(new Holder { Value = where.Value }), "Value");
                query = query.Where(Expression.Lambda<Func<T, bool>>(Expression.AndAlso(
                    Expression.NotEqual(column, Expression.Constant(null, typeof(string))),
                    Expression.Call(column, "Contains", null, value)), e));
            }
            var sort = string.IsNullOrEmpty(pager.SortName) ? null : typeof(T).GetProperty(pager.SortName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (sort == null || sort.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.Schema.NotMappedAttribute), true).Any())
                sort = typeof(T).GetProperty("SeqNo") ?? KeyProperty;
            var descending = string.Equals(pager.SortOrder, "desc", StringComparison.OrdinalIgnoreCase);
            query = OrderBy(query, e, sort, descending ? "OrderByDescending" : "OrderBy");
            if (sort != KeyProperty) query = OrderBy(query, e, KeyProperty, "ThenBy");
            var page = Math.Max(pager.PageIndex, 1);
            var size = pager.PageSize > 0 ? pager.PageSize : 20;
            return new Pageable<T>
            {
                Total = query.Count(),
                PageIndex = page,
                PageSize = size,
                Items = query.Skip((page - 1) * size).Take(size).ToList()
            };
        }

        private static IQueryable<T> OrderBy(IQueryable<T> query, ParameterExpression e, PropertyInfo property, string method)
        {
            var key = Expression.Lambda(Expression.Property(e, property), e);
            return query.Provider.CreateQuery<T>(Expression.Call(typeof(Queryable), method,
                new[] { typeof(T), property.PropertyType }, query.Expression, Expression.Quote(key)));
        }

        public void Commit()
        {
            Context.SaveChanges();
        }

        /// <summary>The signed-in user and the time on an IAuditable; FullPath on an ITreeModel.</summary>
        private void Stamp(T entity, bool inserting)
        {
            var audit = entity as IAuditable;
            if (audit != null)
            {
                var user = nbUserContext.Current.CurrentUser;
                var now = DateTime.Now;
                if (inserting)
                {
                    audit.CreateUserId = user == null ? string.Empty : user.UserId;
                    audit.CreateUser = user == null ? string.Empty : user.UserName;
                    audit.CreateDate = now;
                }
                audit.UpdateUserId = user == null ? string.Empty : user.UserId;
                audit.UpdateUser = user == null ? string.Empty : user.UserName;
                audit.UpdateDate = now;
            }
            var node = entity as ITreeModel;
            if (node != null)
            {
                var parent = Find(node.ParentId, false) as ITreeModel;
                node.FullPath = parent == null ? node.Id : parent.FullPath + "." + node.Id;
            }
        }

        /// <summary>Holds a value so that Entity Framework sends it as a parameter.</summary>
        private class Holder
        {
            public string Value { get; set; }
        }
    }
}
