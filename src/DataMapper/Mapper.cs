/*
 * Mapper converts between DTOs and view models by reflection. It finds the model type by a naming
 * convention and invokes that model's public static FromDTO or ToDTO.
 */
using System;
using System.Reflection;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.DataMapper
{
    /// <summary>
    /// Turns a DTO into its model and back through the model's own static FromDTO and ToDTO. The
    /// model of XxxDTO is ViewObjects.XxxModel.
    /// </summary>
    public static class Mapper
    {
        /// <summary>
        /// FlattenHierarchy lets FromDTO and ToDTO be found even when a base model class declares
        /// them.
        /// </summary>
        private const BindingFlags StaticMethods = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        public static ObjectModel FromDTO(ObjectDTO dto)
        {
            if (dto == null)
                return null;
            return (ObjectModel)Call(ModelType(dto.GetType()), "FromDTO", dto);
        }

        public static ObjectDTO ToDTO(ObjectModel model)
        {
            return (ObjectDTO)Call(model.GetType(), "ToDTO", model);
        }

        public static Type ModelType(Type dtoType)
        {
            // Example: ChanelDTO loses "DTO" and becomes ChanelModel, looked up in ObjectModel's
            // namespace and assembly. The true argument makes a missing model throw instead of
            // returning null.
            string name = dtoType.Name.Substring(0, dtoType.Name.Length - 3) + "Model";
            return typeof(ObjectModel).Assembly.GetType(typeof(ObjectModel).Namespace + "." + name, true);
        }

        public static Type DTOType(Type modelType)
        {
            // The DTO type is read from ToDTO's return type, so that method's signature decides
            // which DTO a model maps to.
            return modelType.GetMethod("ToDTO", StaticMethods).ReturnType;
        }

        private static object Call(Type type, string method, object arg)
        {
            try
            {
                return type.GetMethod(method, StaticMethods).Invoke(null, new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the exception the static method raised, so callers see it instead of
                // the reflection wrapper; its original stack trace is replaced.
                throw e.InnerException;
            }
        }
    }
}
