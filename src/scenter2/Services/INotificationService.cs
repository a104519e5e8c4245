/*
 * Publish/subscribe channel for Notice objects: Publish sends one and subscribers receive it
 * through Published.
 */
using System;

namespace scenter2.Services
{
    public interface INotificationService
    {
        event Action<Notice> Published;
        void Publish(Notice notice);
    }
}
