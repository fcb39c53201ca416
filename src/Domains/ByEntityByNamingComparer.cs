/*
 * Sorts items that wrap an entity by handing the entity inside each item to one inner
 * EntityByNamingComparer. A caller-supplied function pulls the entity out of an item, and every
 * setting lives only in the inner comparer. Order, GroupByType and Mode read and write that
 * comparer directly, so a change applies from the next Compare call.
 */
using System;
using System.Collections.Generic;
using Garnebex.Courier.Common.GarnebexApi.Contract;

namespace Garnebex.Courier.Common.DomainsLayer.Domains
{
    /// <summary>
    /// <see cref="IComparer{T}" /> для специального типа, содержащего свойство <see cref="Entity" />.
    /// </summary>
    /// <typeparam name="TItem">Тип.</typeparam>
    /// <typeparam name="TEntity">Тип содержащейся сущности.</typeparam>
    public class ByEntityByNamingComparer<TItem, TEntity> : Comparer<TItem>
        where TItem : class
        where TEntity : Entity
    {
        #region ' Приватные данные '

        /// <summary>
        /// Owns all sort settings; this class keeps no copy of them.
        /// </summary>
        private readonly EntityByNamingComparer<TEntity> entityComparer;
        private readonly Func<TItem, TEntity> getEntityFromItemFunc;

        #endregion

        /// <summary>
        /// Defaults: compare StrIdent then name, ascending, with no grouping by type.
        /// </summary>
        public ByEntityByNamingComparer([NotNull] Func<TItem, TEntity> getEntityFromItemFunc)
            : this(getEntityFromItemFunc, EntityCompareMode.Both, EntitySortOrder.Ascending, false)
        {
        }

        public ByEntityByNamingComparer(
            [NotNull] Func<TItem, TEntity> getEntityFromItemFunc,
            EntityCompareMode compareMode)
            : this(getEntityFromItemFunc, compareMode, EntitySortOrder.Ascending, false)
        {
        }

        public ByEntityByNamingComparer(
            [NotNull] Func<TItem, TEntity> getEntityFromItemFunc,
            EntityCompareMode compareMode,
            EntitySortOrder order)
            : this(getEntityFromItemFunc, compareMode, order, false)
        {
        }

        public ByEntityByNamingComparer(
            [NotNull] Func<TItem, TEntity> getEntityFromItemFunc,
            EntityCompareMode compareMode,
            EntitySortOrder order,
            bool groupByType)
        {
            // Checked here so that Compare never calls a null delegate.
            if (getEntityFromItemFunc == null)
            {
                throw new ArgumentNullException("getEntityFromItemFunc");
            }

            this.getEntityFromItemFunc = getEntityFromItemFunc;

            // Built once; the shorter constructors reach here through chained calls with the
            // defaults filled in.
            entityComparer = new EntityByNamingComparer<TEntity>(compareMode, order, groupByType);
        }

        #region ' Свойства '

        /// <summary>
        /// Порядок сравнения.
        /// </summary>
        public EntitySortOrder Order
        {
            get
            {
                return entityComparer.Order;
            }

            set
            {
                entityComparer.Order = value;
            }
        }

        /// <summary>
        /// Группировать по типам.
        /// </summary>
        public bool GroupByType
        {
            get
            {
                return entityComparer.GroupByType;
            }

            set
            {
                entityComparer.GroupByType = value;
            }
        }

        /// <summary>
        /// Поля для сравнения.
        /// </summary>
        public EntityCompareMode Mode
        {
            get
            {
                return entityComparer.Mode;
            }

            set
            {
                entityComparer.Mode = value;
            }
        }

        #endregion

        /// <summary>
        /// Соответствует ли <paramref name="x" /> паттерну сравнения, реализованного в наследниках,
        /// в отнешении <paramref name="y" />.
        /// </summary>
        /// <param name="x">Первый объект для сравнения.</param>
        /// <param name="y">Второй объект для сравнения.</param>
        /// <returns>Результат сравнения двух объектов.</returns>
        public override int Compare(TItem x, TItem y)
        {
            // x and y go to the function as given, null included. A null entity that comes back is
            // sorted by the inner comparer's null rule: first when ascending, last when
            // descending, because Descending negates the result.
            return entityComparer.Compare(
                getEntityFromItemFunc(x),
                getEntityFromItemFunc(y));
        }
    }
}
