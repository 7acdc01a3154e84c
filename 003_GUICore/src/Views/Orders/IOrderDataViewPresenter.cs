/*
 * Two small contracts for presenters that announce order data or order info changes through a
 * parameterless event.
 */
using System;

namespace GUI.Core.Views.Orders
{
    public interface ICanChangeOrderDataOrderDataViewPresenter
    {
        event Action OnOrderDataChanged;
    }

    public interface ICanChangeOrderInfoOrderDataViewPresenter
    {
        event Action OnOrderInfoChanged;
    }
}
