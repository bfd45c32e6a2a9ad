/*
 * Runs a criteria search on a remote facade using SearchParameters, which must be set beforehand.
 * The response is stored in SearchResult and success is reported as a boolean. Count reruns that
 * search and returns only the result count.
 */
using Network.Facades.EX032;
using Network.Facades.EX032.Models;
using System;
using System.Threading;
using System.Threading.Tasks;
using Utilities.Services;

namespace LanteVan.Services
{
	internal class SearchServiceExecutor
	{
		public SearchQueryParameters SearchParameters { get; set; }
		public SearchResult SearchResult { get; set; }
		//Nom du lieu choisi dans le formulaire, que les critères ne portent que par son code
		public string LibelleLieu { get; set; }

		public async Task<bool> RechercheByCriteres(CancellationToken token)
		{
			try
			{
				// Cleared first so that a failed call does not leave the previous result in place.
				SearchResult = null;
				SearchResult = await EX032_RestitutionPFCEM.PostSearchProfilFromCriteria(SearchParameters, token, false);
				return SearchResult != null;
			}
			catch (Exception ex)
			{
				UtilitiesServicesLocator.LogService.Logger.Error(ex, "Recherche par critères");
			}
			return false;
		}

		public async Task<int> Count(CancellationToken token = default)
		{
			try
			{
				var success = await RechercheByCriteres(token);
				if (success)
				{
					return SearchResult.nombreResultats;
				}
				// Returns 0 both for a failed search and for a search with no results, so callers
				// cannot tell them apart.
				return 0;
			}
			catch (Exception)
			{
				return 0;
			}
		}
	}
}
