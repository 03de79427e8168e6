/*
 * Contract that DataStore implements: bulk replace, add-or-update reporting a bool, delete by key
 * returning a model, and one event for each kind of change.
 */
using VelriRex.Mapping.Module.Model;
using System;
using System.Collections.Generic;

namespace VelriRex.Mapping.Module.Interfaces
{
    public interface IDataStore<TKeyType, TModel>
    {

        void Set(List <TModel> models);

        bool AddOrUpdate(TModel model);

        TModel Delete(TKeyType key);

        event EventHandler<DataStoreEntityInsertedEventArgs<TModel>> EntityInserted;
        event EventHandler<DataStoreEntityUpdatedEventArgs<TModel>> EntityUpdated;
        event EventHandler<DataStoreEntityDeletedEventArgs<TModel>> EntityDeleted;

    }
}
