/*
 * Holds no state and does nothing beyond being constructible.
 */
using Microsoft.Practices.Unity;
using NorroBex.Functions.Project;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Models;

namespace NorroBex.Models
{
    class HomeModel
    {
        public HomeModel()
        {
        }
    }
}
