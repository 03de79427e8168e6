// Stand-in for ServiceModelEx's SubscriptionManager<T>, which no registry serves: only the members that
// CentralMessagingServer calls, written from those callers. T is the callback contract. A subscriber is the
// callback channel of the client that calls Subscribe, known by its session and kept per operation of T
// ("" subscribes to them all; an operation T does not have subscribes to nothing), for every instance and host of the service. What a client sends to the server goes out to each subscriber
// of the operation of T that takes it; a subscriber that can no longer be reached is dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

namespace ServiceModelEx
{
    public abstract class SubscriptionManager<T> where T : class
    {
        static readonly Dictionary<string, List<T>> m_Subscribers = typeof(T).GetMethods()
            .Where(m => m.IsDefined(typeof(OperationContractAttribute), false))
            .ToDictionary(m => m.Name, m => new List<T>());

        static IEnumerable<List<T>> Lists(string eventOperation)
        {
            if (string.IsNullOrEmpty(eventOperation))
                return m_Subscribers.Values;
            if (!m_Subscribers.ContainsKey(eventOperation))
                return new List<T>[0];
            return new[] { m_Subscribers[eventOperation] };
        }

        static void Remove(IEnumerable<List<T>> lists, T subscriber)
        {
            string session = ((IContextChannel)subscriber).SessionId;
            foreach (List<T> list in lists)
                list.RemoveAll(s => ((IContextChannel)s).SessionId == session);
        }

        public void Subscribe(string eventOperation)
        {
            T subscriber = OperationContext.Current.GetCallbackChannel<T>();
            lock (m_Subscribers)
            {
                Remove(Lists(eventOperation), subscriber);
                foreach (List<T> list in Lists(eventOperation))
                    list.Add(subscriber);
            }
        }

        public void Unsubscribe(string eventOperation)
        {
            T subscriber = OperationContext.Current.GetCallbackChannel<T>();
            lock (m_Subscribers)
                Remove(Lists(eventOperation), subscriber);
        }

        public bool SendDataToServer<D>(Guid Indentifier, D e)
        {
            return Publish(typeof(D), e);
        }

        public bool SendCodedMessageDataToServer<D>(Guid Indentifier, D e)
        {
            return Publish(typeof(D), e);
        }

        static bool Publish(Type dataType, object e)
        {
            MethodInfo operation = typeof(T).GetMethods().FirstOrDefault(m => m_Subscribers.ContainsKey(m.Name)
                && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsAssignableFrom(dataType));
            if (operation == null)
                return false;
            T[] subscribers;
            lock (m_Subscribers)
                subscribers = m_Subscribers[operation.Name].ToArray();
            foreach (T subscriber in subscribers)
            {
                try
                {
                    operation.Invoke(subscriber, new[] { e });
                }
                catch (TargetInvocationException)
                {
                    lock (m_Subscribers)
                        Remove(m_Subscribers.Values, subscriber);
                }
            }
            return true;
        }
    }
}
