using System.Runtime.CompilerServices;

// The kiosk's controls read the business layer's internal state (ATRLiteManager.Initialized, ...).
[assembly: InternalsVisibleTo("ValviVikATRControls")]
