/*
 * Maps an order type to two things: a view object name resolved through the injected
 * ObjectFactory, and a report template read from this assembly's embedded resources. Both lookup
 * tables are injected through setters and must be set before use. An order type missing from a
 * table raises ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Client.Services;
using Contracts.DTO.Dictionaries;
using GUI.Core.Views.Orders;
using NineRays.Reporting;

namespace GUI.Core.Services {
    [RegisterKey("REGISTER_KEY_PLACEHOLDER")]
    public class OrderViewService : IOrderViewService {
        private ObjectFactory objectFactory;
		
        /// <summary>
        /// Values are object names handed to ObjectFactory.GetObject, not type names.
        /// </summary>
        private Dictionary<OrderType, string> orderTypeToBaseOrderView;
        /// <summary>
        /// Values must be full manifest resource names within this same assembly.
        /// </summary>
        private Dictionary<OrderType, string> orderTypeToReportTemplateName;

        public ObjectFactory ObjectFactory {
            set { objectFactory = value; }
        }

        public Dictionary<OrderType, string> OrderTypeToBaseOrderView {
            set { orderTypeToBaseOrderView = value; }
        }

        public Dictionary<OrderType, string> OrderTypeToReportTemplateName {
            set { orderTypeToReportTemplateName = value; }
        }

        /// <summary>
        /// The key is checked first so an unknown type gives an ArgumentException naming the
        /// parameter instead of a KeyNotFoundException.
        /// </summary>
        public IOrderDataView GetOrderView(OrderType orderType) {
            if (!orderTypeToBaseOrderView.ContainsKey(orderType))
                throw new ArgumentException(string.Format("Unknown OrderType: '{0}'", orderType), "orderType");

            return objectFactory.GetObject<IOrderDataView>(orderTypeToBaseOrderView[orderType]);
        }

        public Stream GetTemplate(OrderType orderType) {
            if (!orderTypeToReportTemplateName.ContainsKey(orderType))
                throw new ArgumentException(string.Format("Unknown OrderType: '{0}'", orderType), "orderType");

            // GetManifestResourceStream returns null when no resource has that name, so a wrong
            // table value shows up as a null stream rather than an exception. The caller owns the
            // returned stream.
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(orderTypeToReportTemplateName[orderType]);
        }
    }
}
