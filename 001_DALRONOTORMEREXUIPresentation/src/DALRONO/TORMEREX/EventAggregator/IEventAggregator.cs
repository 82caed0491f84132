/*
 * Declares a subscribe-and-publish contract, plus a handler interface for each event type.
 */
namespace DALRONO.TORMEREX.EventAggregator;

public interface IEventAggregator
{
    void Subscribe(object subscriber);
    void Publish<TEvent>(TEvent eventToPublish);
}

public interface ISubscriber<T>
{
    void OnEvent(T e);
}
