/*
 * Lazily reads detector ids from blockedDetectors.json through the injected serializer and caches
 * them for every later read of Detectors. A missing file, a failed parse or a missing list is
 * logged, and an empty list is returned instead.
 */
using System;
using System.Collections.Generic;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.DTO;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic
{
	public sealed class blockedDetectors : IblockedDetectors
	{
		private readonly IJsonSerializer serializer;
		/// <summary>
		/// The ??= also caches the empty list from a failed load, so the file is read at most once
		/// per instance.
		/// </summary>
		public List<string> Detectors => blockedDetectorIds ??= LoadBlockedDetectors();
		private List<string> blockedDetectorIds;
		public blockedDetectors(IJsonSerializer serializer)
		{
			this.serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
		}
		private List<string> LoadBlockedDetectors()
		{
			try
			{
				var config = serializer.DeserializeFile<BlockedDetectorsConfigDto>("blockedDetectors.json");
				if (config?.Detectors != null)
				{
					return config.Detectors;
				}
				Logger.Warn("⚠ No detectors loaded from JSON configuration.");
				return new List<string>();
			}
			catch (Exception ex)
			{
				Logger.Error($"❌ Error loading blockedDetectors.json: {ex.Message}");
				return new List<string>();
			}
		}
	}
}
