using System;

namespace Galmevo.BlastersDesktop.Classes {
    /// <summary>
    /// An in-memory alert; Subject is an arbitrary object tied to the alert and is not interpreted
    /// here.
    /// </summary>
    public class BDAlert {
        //
        //  Properties
        //

        #region Properties

        /// <summary>
        /// Convenience property to set and retrieve TimeStamp
        /// </summary>

        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Convenience property to set and retrieve AlertType
        /// </summary>

        public BDAlertType AlertType { get; set; }

        /// <summary>
        /// Convenience property to set and retrieve Title
        /// </summary>

        public string Title { get; set; }

        /// <summary>
        /// Convenience property to set and retrieve Message
        /// </summary>

        public string Message { get; set; }

        /// <summary>
        /// Convenience property to set and retrieve Subject
        /// </summary>

        public object Subject { get; set; }
        #endregion

        //
        //  Constructors
        //

        #region Constructors
        public BDAlert() {
            // Other properties stay at their defaults: AlertType is its zero value and Title,
            // Message and Subject are null.
            this.TimeStamp = DateTime.Now;
        }

        public BDAlert(BDAlertType alertType, string title, string message, object subject) {
            this.AlertType = alertType;
            this.Title = title;
            this.Message = message;
            this.Subject = subject;
            this.TimeStamp = DateTime.Now;
        }
        #endregion

        //
        //  Public Functions
        //

        #region Public Functions
        public override string ToString() {
            // The "g" format is culture dependent, for example "05/03/2024 14:30: text" under an
            // English culture; Title is not included.
            return this.TimeStamp.ToString("g") + ": " + this.Message;
        }
        #endregion

    }
}
