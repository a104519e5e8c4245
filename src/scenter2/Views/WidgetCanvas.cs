/*
 * Hosts widget shells on a Canvas, driven by a bindable ItemsSource collection of widget
 * view-models. Setting ItemsSource moves the CollectionChanged subscription from the old
 * collection to the new one and rebuilds all shells. After that, each Add, Remove or Replace
 * change adds or removes only the affected shells through AddWidget and RemoveWidget.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using scenter2.ViewModels;
using WinRT.Interop;
using scenter2.Views.Widgets;
using System.Collections.Generic;
using Windows.UI.Popups;

namespace scenter2.Views;

public partial class WidgetCanvas : Canvas
{
    /// <summary>
    /// The default is null, and each assignment runs OnItemsSourceChanged.
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty =
    DependencyProperty.Register(
        nameof(ItemsSource),
        typeof(ObservableCollection<WidgetBaseViewModel>),
        typeof(WidgetCanvas),
        new PropertyMetadata(null, OnItemsSourceChanged));

    public ObservableCollection<WidgetBaseViewModel> ItemsSource
    {
        get => (ObservableCollection<WidgetBaseViewModel>)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public WidgetCanvas()
    {
    }

    private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not WidgetCanvas canvas)
        {
            return;
        }

        // Detaching from the old collection keeps its later changes from adding shells to this
        // canvas.
        if (e.OldValue is ObservableCollection<WidgetBaseViewModel> oldCollection)
        {
            oldCollection.CollectionChanged -= canvas.OnWidgetsChanged;
        }

        // When the new value is null, the handler is only detached and the existing shells stay on
        // the canvas.
        if (e.NewValue is ObservableCollection<WidgetBaseViewModel> newCollection)
        {
            // Subscribe only once
            newCollection.CollectionChanged += canvas.OnWidgetsChanged;

            // Initial render
            canvas.RebuildWidgets();

            // Rebuilds again once the dispatcher queue reaches this item, clearing and recreating
            // every shell a second time; the result of TryEnqueue is ignored.
            canvas.DispatcherQueue.TryEnqueue(canvas.RebuildWidgets);
        }
    }

    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
    }

    private void OnWidgetsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Move actions match none of these branches and leave the shells as they are.
        if (e.Action == NotifyCollectionChangedAction.Add)
        {
            foreach (WidgetBaseViewModel newItem in e.NewItems)
            {
                AddWidget(newItem);
            }
        }
        else if (e.Action == NotifyCollectionChangedAction.Remove)
        {
            foreach (WidgetBaseViewModel oldItem in e.OldItems)
            {
                RemoveWidget(oldItem); 
            }
        }
        else if (e.Action == NotifyCollectionChangedAction.Replace)
        {
            // Old shells are removed before new ones are added, so replacing an item with itself
            // ends with one shell for it.
            foreach (WidgetBaseViewModel oldItem in e.OldItems)
            {
                RemoveWidget(oldItem);
            }

            foreach (WidgetBaseViewModel newItem in e.NewItems)
            {
                AddWidget(newItem);
            }
        }
        else if (e.Action == NotifyCollectionChangedAction.Reset)
        {
            // Reset only clears the shells; nothing is recreated from the collection.
            Children.Clear();
        }
    }

    private void RebuildWidgets()
    {
        // Clearing first means a rebuild never leaves duplicate shells.
        Children.Clear();

        if (ItemsSource == null)
        {
            return;
        }

        foreach (var widget in ItemsSource)
        {
            AddWidget(widget);
        }
    }
}
