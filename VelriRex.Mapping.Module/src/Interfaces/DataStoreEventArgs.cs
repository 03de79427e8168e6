/*
 * Event payloads for DataStore notifications, exposing the affected models as public fields. The
 * update payload carries both the incoming and the stored instance.
 */
using System;

namespace VelriRex.Mapping.Module.Interfaces
{
    public class DataStoreEntityInsertedEventArgs<TModel> : EventArgs
    {

        public TModel NewEntity;

    }
    public class DataStoreEntityUpdatedEventArgs<TModel> : EventArgs
    {

        public TModel NewEntity;
        public TModel OriginalEntity;

    }
    public class DataStoreEntityDeletedEventArgs<TModel> : EventArgs
    {

        public TModel DeletedEntity;

    }
}
