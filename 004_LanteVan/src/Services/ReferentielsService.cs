/*
 * Caches three sets of reference data, fetched from remote facades, in static fields. Each getter
 * returns its cached value, and first triggers a shared load if that value is still null. The load
 * fills all three fields in turn. It logs a failure instead of throwing, so a getter can still
 * return null. Calls that arrive while a load is pending await the same task held in _task.
 */
using Network.Facades.EX018;
using Network.Facades.EX032;
using Serilog;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Utilities.Services;

namespace LanteVan.Services
{
    public static class ReferentielsService
    {
        static ILogger _logger = UtilitiesServicesLocator.LogService.Logger;
        static Task _task;

        static ReferenceSDR _EX032SDR;
        static Nomenclatures _EX018NOMENCLATURE;
        static List<CodeLibelleType> _EX018NIVEAULANGUE;

        public static async Task<ReferenceSDR> GetEX032SDR()
        {
            if (_EX032SDR == null)
            {
               await LoadAllReferenciels();
            }
            return _EX032SDR;
        }

        public static async Task<Nomenclatures> GetEX018NOMENCLATURE()
        {
            if (_EX018NOMENCLATURE == null)
            {
                await LoadAllReferenciels();
            }
            return _EX018NOMENCLATURE;
        }

        public static async Task<List<CodeLibelleType>> EX018NIVEAULANGUE()
        {
            if (_EX018NIVEAULANGUE == null)
            {
                await LoadAllReferenciels();
            }
            return _EX018NIVEAULANGUE;
        }

        public static async Task LoadAllReferenciels()
        {
            // A load starts only when none is pending. The assigned task is never null, so the
            // await always runs. Clearing _task afterwards lets a later getter retry if its field
            // is still null.
            if ((_task = _task ?? ReferentielSDREx032()) != null)
            {
                await _task;
                _task = null;
            }
        }


        static async Task ReferentielSDREx032()
        {
            try {
                // A default token means the load cannot be cancelled.
                var token = default(CancellationToken);
                // Fields are set one at a time. If a later fetch throws, the earlier fields keep
                // their new values.
                _EX032SDR = await EX032_RestitutionPFCEM.GetReferenceSDR(token, false);
                _EX018NOMENCLATURE = await EX018_Nomenclature.GetNomenclatures(token, false);
                _EX018NIVEAULANGUE = await EX018_Nomenclature.GetNiveauxLangue(token, false);
            }catch (Exception ex)
            {
                _logger.Warning(ex, "Le référentiel ne peut être récupéré");
            }
          
        }
       
    }
}
