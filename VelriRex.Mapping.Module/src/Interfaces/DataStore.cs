/*
 * Keeps models in a concurrent dictionary keyed by each model's GetKey value, and raises insert,
 * update and delete events as entries change. Set replaces the whole contents without raising any
 * event. AddOrUpdate either inserts a new entry or merges the incoming model into the stored one
 * through Update. Delete removes an entry by key. Handlers run synchronously on the thread that
 * made the change.
 */
using VelriRex.Mapping.Module.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace VelriRex.Mapping.Module.Interfaces
{
    public class DataStore<TKeyType, TModel> : IDataStore<TKeyType, TModel> where TModel : ModelBase<TKeyType>
    {

        private ConcurrentDictionary<TKeyType, TModel> _datastore = new ConcurrentDictionary<TKeyType, TModel>();

        public void Set(List<TModel> models)
        {
            // Because the store is cleared first, a null list leaves it empty. If the list holds
            // duplicate keys, TryAdd keeps the first model and drops the later ones.
            _datastore.Clear();
            if (models != null)
            {
                foreach (var r in models)
                {
                    _datastore.TryAdd(r.GetKey(), r);
                }
            }
        }

        public bool AddOrUpdate(TModel model)
        {
            if (model == null) return false;

            var isUpdateStored = false;
            TModel currentMo = default(TModel);
            // If the key is absent, currentMo stays default, which is null for reference models.
            _datastore.TryGetValue(model.GetKey(), out currentMo);

            if (currentMo == null)
            {
                //Det finns inte i listan då måste vi förmodligen lägga in entiteten
                currentMo = _datastore.GetOrAdd(model.GetKey(), model);
                // Another thread may add the key between the lookup and GetOrAdd. Only when this
                // instance was actually stored is it an insert. Otherwise control falls through
                // and the stored winner is updated from this model.
                if (ReferenceEquals(currentMo, model))
                {
                    RaiseInsertEvent(model);
                    return true;
                }
            }

            {
                //Mo finns, dvs den ska inte match ändringar i alla fall kan vi in uppdatera den
                currentMo.Update(model);
                isUpdateStored = true;
                // OriginalEntity is the stored instance, already merged, and NewEntity is the
                // incoming model.
                RaiseUpdateEvent(currentMo, model);
            }

            return isUpdateStored;
        }

        public TModel Delete(TKeyType key)
        {
            TModel removedMo = default(TModel);
            // For a missing key no event fires and default is returned.
            if (_datastore.TryRemove(key, out removedMo))
                RaiseDeleteEvent(removedMo);
            return removedMo;
        }

        public event EventHandler<DataStoreEntityInsertedEventArgs<TModel>> EntityInserted;
        public event EventHandler<DataStoreEntityUpdatedEventArgs<TModel>> EntityUpdated;
        public event EventHandler<DataStoreEntityDeletedEventArgs<TModel>> EntityDeleted;

        private void RaiseInsertEvent(TModel entity)
        {
            if (EntityInserted == null)
                return;

            var args = new DataStoreEntityInsertedEventArgs<TModel>();
            args.NewEntity = entity;
            EntityInserted(this, args);
        }
        private void RaiseUpdateEvent(TModel originalEntity, TModel newEntity)
        {
            if (EntityUpdated == null)
                return;

            var args = new DataStoreEntityUpdatedEventArgs<TModel>();
            args.NewEntity = newEntity;
            args.OriginalEntity = originalEntity;
            EntityUpdated(this, args);
        }

        private void RaiseDeleteEvent(TModel entity)
        {
            if (EntityDeleted == null)
                return;

            var args = new DataStoreEntityDeletedEventArgs<TModel>();
            args.DeletedEntity = entity;
            EntityDeleted(this, args);

        }

    }
}
