/*
 * Keeps process-wide in-memory copies of list definitions (with their columns) and of form
 * records, keyed by ID, so repeated lookups skip the database. Each getter checks its dictionary
 * under a lock. On a miss it loads from the given Entities context and adds the entity only if no
 * other thread added one in the meantime. Nothing expires on its own, so changes to these rows
 * need RemoveList, RemoveForm or ClearCache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Web.Common
{
    /// <summary>
    /// 缓存处理
    /// </summary>
    internal static class CacheUtil
    {
        #region RM_List
        /// <summary>
        /// Shared by every request for the life of the process; the dictionary object itself serves
        /// as the lock, because Dictionary has no built-in synchronization.
        /// </summary>
        private static Dictionary<int, RM_List> _listCache = new Dictionary<int, RM_List>();
        internal static RM_List GetList(Entities objContext, int listId)
        {
            RM_List cachedList;
            lock (_listCache)
            {
                _listCache.TryGetValue(listId, out cachedList);
            }
            if(cachedList != null)
            {
                return cachedList;
            }
            else
            {
                // The query runs outside the lock, so two threads that miss at once may both load;
                // the first Add wins and the other returns its own copy. A missing list returns
                // null and is not cached, so it is queried again next time.
                var list = objContext.RM_List.Include("RM_Columns").FirstOrDefault(l => l.ID == listId);
                if (list != null)
                {
                    lock (_listCache)
                    {
                        if(!_listCache.ContainsKey(listId))
                        {
                            _listCache.Add(listId, list);
                        }
                    }
                }

                return list;
            }
        }

        internal static void RemoveList(int listId)
        {
            lock (_listCache)
            {
                _listCache.Remove(listId);
            }
        }
        #endregion

        #region FD_Forms
        private static Dictionary<int, FD_Forms> _formCache = new Dictionary<int, FD_Forms>();
        internal static FD_Forms GetForm(Entities objContext, int formId)
        {
            FD_Forms cachedForm;
            lock (_formCache)
            {
                _formCache.TryGetValue(formId, out cachedForm);
            }
            if (cachedForm != null)
            {
                return cachedForm;
            }
            else
            {
                // Unlike GetList, a missing form throws instead of returning null, and no related
                // rows are included.
                var form = objContext.FD_Forms.FirstOrDefault(l => l.ID == formId);

                if (form == null)
                {
                    throw new Exception(string.Format("未找到ID为{0}的表单", formId));
                }

                lock (_formCache)
                {
                    if (!_formCache.ContainsKey(formId))
                    {
                        _formCache.Add(formId, form);
                    }
                }
               
                return form;
            }
        }

        internal static void RemoveForm(int formId)
        {
            lock (_formCache)
            {
                _formCache.Remove(formId);
            }
        }
        #endregion

        internal static void ClearCache()
        {
            lock (_formCache)
            {
                _formCache.Clear();
            }

            lock (_listCache)
            {
                _listCache.Clear();
            }
        }
    }
}
