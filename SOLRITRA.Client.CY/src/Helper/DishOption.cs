/*
 * Wraps the dish, combo and sell-out services for the client UI. Each public method builds one
 * request DTO, stamps it with the store id and token read from Session at call time, fills in
 * fixed filter values plus the caller's arguments, and returns the service response unchanged. The
 * three service instances are created with each DishOption and reused by all of its methods. The
 * class keeps no other state, so calls can be made in any order, but Session must already hold a
 * store id and token.
 */
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System.Collections.Generic;

namespace SOLRITRA.Client.CY.Helper
{
    public class DishOption
    {
        /// <summary>
        /// Created once per DishOption and shared by every method below.
        /// </summary>
        DishService dishService = new DishService();
        ComboService comboService = new ComboService();
        SellOutService sellOutService = new SellOutService();

        public StoreSecondCategoryResponseDto GetSecondCategory(string firstId = "")
        {
            var request = new StoreSecondCategoryRequestDto();
            request.StoreId = Session.StoreId;
            request.Token = Session.Token;
            request.FirstId = firstId;
            return dishService.GetSecondCategory(request);
        }

        /// <summary>
        /// EnablePaging is false while PageIndex 1 and PageSize 10 are still sent. The fixed flags
        /// ask for front-end, with-spec and not-sold-out dishes. A null secondCode and an empty
        /// keyWord are passed through as they are, leaving their meaning to the service.
        /// </summary>
        public StoreDishListResponseDto GetDishList(List<string> secondCode = null,string keyWord="")
        {
            var request = new StoreDishListRequestDto
            {
                StoreId = Session.StoreId,
                Token = Session.Token,
                EnablePaging = false,
                Frontent = DefaultBoolean.True,
                HasSpec = true,
                KeyWord = keyWord,
                PageIndex = 1,
                PageSize = 10,
                SecondCodeArray = secondCode,
                SellOut = DefaultBoolean.False
            };
            return dishService.GetDishList(request);
        }

        public StoreDishResponseDto QueryDish(string dishCode,bool hasSpec)
        {
            // hasSpec is passed straight through, so the caller decides whether spec data is
            // requested.
            var request = new StoreDishRequestDto { DishCode = dishCode, HasSpec = hasSpec, StoreId = Session.StoreId, Token = Session.Token };
            return dishService.QueryDish(request);
        }

        public StoreDishSpecListResponseDto QuerySpecDish(string dishCode)
        {
            // Only specs flagged for inside sales and front-end, and not sold out, are requested.
            var request = new StoreDishSpecListRequestDto 
            { 
                DishCode = dishCode, 
                SpecAllowInsideSales = DefaultBoolean.True, 
                SpecFrontent = DefaultBoolean.True, 
                SpecSellOut = DefaultBoolean.False, 
                StoreId = Session.StoreId,
                Token = Session.Token
            };
            return dishService.GetDishSpecList(request);
        }

        public StoreDishSpecResponseDto SpecDish(string dishCode,string specCode)
        {
            var response = new StoreDishSpecResponseDto();
            var request = new StoreDishSpecRequestDto { DishCode = dishCode, SpecCode = specCode, StoreId = Session.StoreId, Token = Session.Token };

            return response;
        }

        public StoreDishSpecialMakeListResponseDto GetspecialMakeLst(string itemCode,ItemType itemType)
        {
            // itemCode goes into DishCode whatever itemType is, so one request shape serves every
            // ItemType. Status is always sent as False.
            var request = new StoreDishSpecialMakeListRequestDto
            {
                DishCode = itemCode,
                ItemType = itemType,
                Status = DefaultBoolean.False,
                StoreId = Session.StoreId,
                Token = Session.Token
            };
            return dishService.GetDishSpecialMakeList(request);
        }

        public StoreComboKindsResponseDto GetComboKinds(DefaultBoolean? allowInsideSales = null, DefaultBoolean? allowTakeOut = null, DefaultBoolean? allowOnlineSales = null)
        {
            // Null arguments stay null in the request, leaving that sales-channel filter unset
            // rather than sending False.
            var request = new StoreComboKindsRequestDto
            {
                StoreId = Session.StoreId,
                Token = Session.Token,
                AllowInsideSales = allowInsideSales,
                AllowOnlineSales = allowOnlineSales,
                AllowTakeOut = allowTakeOut
            };
            return comboService.GetComboKinds(request);
        }

        public StoreComboItemResponseDto GetComboItems(DefaultBoolean? allowOnlineSales = null, DefaultBoolean? allowTakeOut = null, DefaultBoolean? allowEatIn = null, string kindsCode = null, string comboCode = "")
        {
            var request = new StoreComboItemRequestDto
            {
                 StoreId = Session.StoreId,
                 Token = Session.Token,
                 AllowOnlineSales = allowOnlineSales,
                 AllowTakeOut = allowTakeOut,
                 AllowEatIn = allowEatIn,
                 KindsCode = kindsCode,
            };
            // ComboCode is set only for a non-empty value, so both null and the default "" leave
            // the request's own default in place.
            if (comboCode != null && comboCode != "")
            {
                request.ComboCode = comboCode;
            }
            return comboService.GetComboItems(request);
        }

        public StoreComboStructResponseDto GetComboStruct(string comboCode, string detailCode = "")
        {
            var request = new StoreComboStructRequestDto
            {
                StoreId = Session.StoreId,
                Token = Session.Token,
                ComboCode = comboCode,
            };
            // Same rule as ComboCode in GetComboItems: a null or empty detailCode is not copied
            // into the request.
            if (detailCode != null && detailCode != "")
            {
                request.DetailCode = detailCode;
            }
            return comboService.GetComboStruct(request);

        }

        public StoreTempDishBasicDataRsponseDto GetTempDishBasicData()
        {
            var request = new StoreTempDishBasicDataRequestDto 
            {
                StoreId = Session.StoreId,
                Token = Session.Token ,
            };

            return dishService.TempDishBasicData(request);
        }

        public StoreSellOutTableResponseDto GetSellOutDish(SellOutTableType? sellOutType)
        {
            // A null sellOutType is passed through unchanged as SellOutTableType.
            var request = new StoreSellOutTableRequestDto
            {
                StoreId = Session.StoreId,
                Token = Session.Token,
                SellOutTableType =sellOutType,
                
            };


            return sellOutService.SellOutTable(request);
        }
    
    
    }
}
